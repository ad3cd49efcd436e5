/*
 * Runs the injection step. The player drags this object onto InjectionPoint; on overlap it snaps
 * to a fixed spot while two of its children animate. iTween then calls onComplete, which restores
 * the pose and hides the point, and AllDone runs half a second later to show StarPart and slide
 * SprayBottel in. Releasing before an overlap returns the object to its rest position.
 */
using UnityEngine;

public class InjectionScript : MonoBehaviour {
    public GameObject StarPart;
    public GameObject SprayBottel;
    public GameObject InjectionPoint;
    Vector3 ScreenPoint;
    Vector3 Offset;
    private bool IsDone;
    bool isDragging = false;

    // Use this for initialization
    void Start () {
        // The overlap test in OnMouseDrag only counts while this collider is enabled.
        InjectionPoint.GetComponent<BoxCollider>().enabled = true;
    }

    // Update is called once per frame
    void Update () {
        
    }
    /// <summary>
    /// Shows InjectionPoint and tilts the object to -75 degrees at 0.9 scale while it is held.
    /// Offset records the grab distance for OnMouseDrag.
    /// </summary>
    void OnMouseDown()
    {
        InjectionPoint.SetActive(true);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", -75f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            InjectionPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", -90f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // (0.2, -4, 0) is the rest position; onComplete uses the same one.
            gameObject.transform.position = new Vector3(0.2f, -4f, 0f);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }
        Vector3 CurrentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f);
        Vector3 CurrentPosition = Camera.main.ScreenToWorldPoint(CurrentScreenPoint) + Offset;
        transform.position = CurrentPosition;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(InjectionPoint.GetComponent<BoxCollider>().bounds) && InjectionPoint.GetComponent<BoxCollider>().enabled)
        {           
            // Both flags are set first, so no later drag call enters this block again while the
            // animations run.
            IsDone = true;
            isDragging = true;
            // The object snaps to a fixed spot instead of following the pointer, so the child
            // animations below always start from the same place.
            gameObject.transform.position = new Vector3(-0.59999f, 0.23f, 0f);
            iTween.MoveTo(gameObject.transform.GetChild(2).gameObject, iTween.Hash("x", -0.0165f, "y", -0.42f, "time", 1f, "easetype", iTween.EaseType.linear,"islocal",true));
            // When this one-second scale of child 1 to y 0 ends, iTween sends onComplete to
            // gameObject. The string must match the method name exactly, including the lower-case
            // o.
            iTween.ScaleTo(gameObject.transform.GetChild(1).gameObject, iTween.Hash("y", 0f, "time",1f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
            gameObject.GetComponent<AudioSource>().enabled = true;
        }

    }

    public void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", -90f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(0.2f, -4f, 0f);
        InjectionPoint.SetActive(false);
        // AllDone is invoked 0.5 seconds later, which is when the 0.5-second scale and rotate
        // tweens started above have finished.
        Invoke("AllDone",0.5f);
    }
    public void AllDone()
    {
        StarPart.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        SprayBottel.SetActive(true);
        iTween.MoveTo(SprayBottel, iTween.Hash("x", 0f, "time", 0.7f, "easetype", iTween.EaseType.linear));
    }
}
