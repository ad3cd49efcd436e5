/*
 * Lets the player drag this object onto CottonEffect. While the two BoxColliders overlap, each
 * drag call raises CottonEffect's opacity and the height of Pbar's child. When the bar is almost
 * full the drag locks, the object goes back to its rest spot, and OnComplete runs half a second
 * later to show StarPart and slide Injection in. Letting go early hides the bar and returns the
 * object, but the progress is kept.
 */
using UnityEngine;

public class CottonDrag : MonoBehaviour {
    public GameObject StarPart;
    public GameObject Injection;
    public GameObject CottonEffect,Pbar,CottonPointer;
    Vector3 ScreenPoint;
    Vector3 Offset;
    private bool IsDone;
    bool isDragging;
    // Use this for initialization
    void Start () {
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);

    }
	
	// Update is called once per frame
	void Update () {
        
    }
    void OnMouseDown()
    {
        if (!IsDone)
        {
            Pbar.SetActive(true);
            CottonPointer.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset stores the distance from the pointer to the object's position, so OnMouseDrag
            // keeps that distance instead of snapping the centre to the pointer.
            Offset = gameObject.transform.position-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0f));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {            
            CottonPointer.SetActive(false);
            Pbar.SetActive(false);
            // (0, -4, 0) is the rest position. Pbar's scale is not reset here, so the next drag
            // continues from where this one stopped.
            gameObject.transform.position = new Vector3(0f, -4f, 0f);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "time", 0.5f, "easetype", iTween.EaseType.linear));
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
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(CottonEffect.GetComponent<BoxCollider>().bounds) && CottonEffect.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            CottonPointer.SetActive(false);
            // Alpha and bar height each rise by 0.005 per overlapping drag call, not per second,
            // so the speed depends on how often OnMouseDrag runs.
            CottonEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, CottonEffect.GetComponent<tk2dSprite>().color.a+ 0.005f);
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // The test adds one more step. The bar starts at 0 from Start, so after about 199
            // overlapping calls y is near 0.995, and floor(0.995 + 0.005) gives 1, which ends the
            // task.
            if(Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                Pbar.SetActive(false);
                CottonPointer.SetActive(false);
                gameObject.transform.position = new Vector3(0f, -4f, 0f);
                gameObject.GetComponent<AudioSource>().enabled = false;
                Invoke("OnComplete",0.5f);
                // IsDone stops the mouse down and up handling, and isDragging makes OnMouseDrag
                // return at once, so this block runs only once.
                IsDone = true;
                isDragging = true;
            }            
        }

    }
   public void OnComplete()
    {        
        StarPart.SetActive(true);
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        Injection.SetActive(true);
        iTween.MoveTo(Injection, iTween.Hash("x", 0.2f, "time", 0.7f, "easetype", iTween.EaseType.linear));
    }
}
