/*
 * Drives a drag-and-drop spray bottle. Pressing enlarges and straightens it and shows its effect
 * child and the SprayPoint target. Dragging makes it follow the pointer, and releasing snaps it
 * back to its rest spot. When its collider meets SprayPoint's enabled collider, it locks into a
 * spraying pose, plays its sound, and Update fades SprayEffect in. OnDone runs 5 s later and
 * returns the bottle, then AllDone slides it away and brings in Tissue. AllDone also clears
 * GameManager's isUp and IsDragging so TissueDrag takes input again.
 */
using UnityEngine;

public class SprayScript : MonoBehaviour {
    private Vector3 ScreenPoint;
    private Vector3 Offset;

    public GameObject StarPart;
    public GameObject Tissue;
    public GameObject SprayPoint;
    public GameObject SprayEffect;

    /// <summary>
    /// Set when spraying starts. Update fades SprayEffect while it is true and clears it at full
    /// opacity.
    /// </summary>
    bool IsComp = false;
    /// <summary>
    /// Once spraying has started, press and release stop reacting; nothing in this class sets it
    /// back to false.
    /// </summary>
    bool IsDone;

    // Use this for initialization
    void Start () {
        // OnMouseDrag only triggers spraying while this collider is enabled.
        SprayPoint.GetComponent<BoxCollider>().enabled = true;
	}

    // Update is called once per frame
    void Update()
    {
        if (IsComp)
        {
            // Alpha rises 0.004 per frame, so from 0 it takes 225 frames to reach 0.9.
            if (SprayEffect.GetComponent<tk2dSprite>().color.a < 0.9f)
            {
                SprayEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, SprayEffect.GetComponent<tk2dSprite>().color.a + 0.004f);
            }
            else if (SprayEffect.GetComponent<tk2dSprite>().color.a >= 0.9f)
            {
                Debug.Log("elseee");
                // Snaps to fully opaque once 0.9 is reached, which ends the fade.
                SprayEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                IsComp = false;
            }
        }
    }


    void OnMouseDown()
    {
        if (!IsDone)
        {
            SprayPoint.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset keeps the grab point under the pointer, so the bottle does not jump to the
            // cursor when the drag begins.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3
            (Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            SprayPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 30f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Rest position, which OnDone also uses.
            gameObject.transform.position = new Vector3(0f, -3.69f, 0f);

        }
    }

    /// <summary>
    /// Set once spraying starts, so later drag events leave the bottle in its spraying pose.
    /// </summary>
    bool isDragging= false;
    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 CurrentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 CurrentPosition = Camera.main.ScreenToWorldPoint(CurrentScreenPoint) + Offset;
        transform.position = CurrentPosition;
        // Compares world-space bounds of the two box colliders.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled == true)
        {
            IsComp = true;

            IsDone = true;
            isDragging = true;
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.transform.position = new Vector3(-0.62f, 0.36f, 0f);
            iTween.RotateTo(gameObject, iTween.Hash("z", -42f, "time", 0.2f, "easetype", iTween.EaseType.linear));
            SprayPoint.SetActive(false);
            // Invoke finds OnDone by name, so renaming that method silently stops the spray from
            // ending.
            Invoke("OnDone", 5f);
        }

    }
    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        iTween.ScaleTo(gameObject, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        iTween.RotateTo(gameObject, iTween.Hash("z", 30f, "time", 0.1f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(0f, -3.69f, 0f);
        // AllDone runs half a second later, after the 0.1 s return tweens have finished.
        Invoke("AllDone", 0.5f);
    }
    public void AllDone()
    {
        StarPart.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        Tissue.SetActive(true);
        iTween.MoveTo(Tissue, iTween.Hash("x", -0.01f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        // Clears the flags TissueDrag set when its wipe finished, so the tissue can be pressed and
        // dragged again.
        GameManager.Instance.IsDragging = false;
        GameManager.Instance.isUp = false;
    }
}
