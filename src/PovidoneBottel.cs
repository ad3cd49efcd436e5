/*
 * Lets the player drag this bottle onto child 0 of Cotton. On overlap the bottle snaps into a
 * tilted pose, and Update raises the alpha of Cotton's child 1 every frame for five seconds.
 * OnComplete then stops the sound and the fade, moves the enabled collider from Cotton's child to
 * Cotton itself, resets the pose and slides the bottle off to x -7. Releasing before an overlap
 * returns the bottle to its rest spot and shows PovidoneHint again.
 */
using UnityEngine;

public class PovidoneBottel : MonoBehaviour {
    public GameObject CottonPointer,Cotton,PovidoneHint;
    Vector3 ScreenPoint;
    Vector3 Offset;
    private bool IsComp;
    private bool IsDone;
    bool isDragging = false;
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        // IsComp is true only from the overlap in OnMouseDrag until OnComplete. At 0.004 per
        // frame, the total added in five seconds depends on frame rate; for example, 300 frames at
        // 60 fps add 1.2.
        if (IsComp)
        {
            Cotton.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, Cotton.transform.GetChild(1).gameObject.GetComponent<tk2dSprite>().color.a + 0.004f);
        }
    }
    void OnMouseDown()
    {
        if (!IsDone)
        {
            CottonPointer.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", -10f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            PovidoneHint.SetActive(false);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
            // Child 0's collider is turned on only once the bottle is picked up, and OnMouseDrag
            // counts the overlap only while it is enabled.
            Cotton.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = true;

        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            CottonPointer.SetActive(false);
            PovidoneHint.SetActive(true);
            // (-2.18, -3.73, 0) is the rest position; OnComplete uses the same one.
            gameObject.transform.position = new Vector3(-2.18f, -3.73f, 0f);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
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
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Cotton.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().bounds) && Cotton.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            CottonPointer.SetActive(false);
            Cotton.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            Debug.Log("Hi");
            gameObject.transform.position = new Vector3(-0.35f, -2.8f, 0f);
            // A scale with zero time sets the size at once, while the tilt to -108.53 degrees
            // takes half a second.
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", -108.53f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // IsComp starts the fade in Update, and IsDone and isDragging stop further mouse
            // handling, so this block runs only once.
            IsComp = true;
            IsDone = true;
            isDragging = true;
            // OnComplete is invoked by name after five seconds, and this delay sets how long the
            // fade in Update lasts.
            Invoke("OnComplete",5f);
        }

    }
    public void OnComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        CottonPointer.SetActive(false);
        IsComp = false;
        // The enabled collider moves from Cotton's child 0 to Cotton itself, so Cotton's own
        // collider is the active one from now on.
        Cotton.transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
        Cotton.GetComponent<BoxCollider>().enabled = true;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        gameObject.transform.position = new Vector3(-2.18f, -3.73f, 0f);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
        // Scale and rotation are reset instantly, then the bottle slides off to x -7 over half a
        // second.
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.5f, "easetype", iTween.EaseType.linear));

    }

}
