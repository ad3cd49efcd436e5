/*
 * Handles wiping with a tissue. While isUp is false, pressing shows the progress bar and swaps the
 * tissue's two child sprites, and dragging makes it follow the pointer. Each drag frame over the
 * enabled SprayPoint lowers SprayPoint's alpha by 0.005 and raises the bar fill by 0.005. When the
 * fill nears 1, it sets isUp and IsDragging, resets the tissue and schedules OnComplete. The first
 * finished wipe slides the tissue off and brings the spray bottle back in, and the second shows
 * TattooDrawButton.
 */
using UnityEngine;

public class TissueDrag : MonoBehaviour {

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    
    public GameObject TattooDrawButton;
    public GameObject SprayBottel;
    bool IsDone;

    public GameObject Pbar;
    public GameObject SprayPoint;

    /// <summary>
    /// Counts finished wipes; OnComplete compares it with 2.
    /// </summary>
    public int count=0;

    // Use this for initialization
    void Start()
    {
        // The fill bar starts at zero height.
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // isUp is true from the end of a wipe until SprayScript's AllDone, so press and release do
        // nothing in that span.
        if (GameManager.Instance.isUp == false)
        {
            Pbar.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3
            (Input.mousePosition.x, Input.mousePosition.y, 0));
        }  
    }

    void OnMouseUp()
    {
        if (GameManager.Instance.isUp == false)
        {
            Pbar.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.position = new Vector3(-0.01f, -3.86f, 0f);
        }
    }


    bool isDragging = false;

    void OnMouseDrag()
    {
        // Stops all movement while a finished wipe waits for the spray step.
        if (GameManager.Instance.IsDragging == true)
            return;

        Vector3 CurrentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 CurrentPosition = Camera.main.ScreenToWorldPoint(CurrentScreenPoint) + Offset;
        transform.position = CurrentPosition;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(SprayPoint.GetComponent<BoxCollider>().bounds) && SprayPoint.GetComponent<BoxCollider>().enabled == true)
        {
            Debug.Log("1: "+ SprayPoint.GetComponent<tk2dSprite>().color.a);
            // With both changes at 0.005 per frame, the alpha fades by almost exactly as much as
            // the fill grows.
            SprayPoint.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, SprayPoint.GetComponent<tk2dSprite>().color.a - 0.005f);
            Debug.Log("2");
            gameObject.GetComponent<AudioSource>().enabled = true;
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + 0.005f, 1);
            // FloorToInt(y + 0.005) is 1 once y reaches 0.995, which takes about 199 frames
            // starting from 0.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
            {
                GameManager.Instance.isUp = true;
                GameManager.Instance.IsDragging = true;
                Pbar.SetActive(false);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
                gameObject.transform.position = new Vector3(-0.01f, -3.86f, 0f);
                // Invoke finds OnComplete by name after 0.5 s.
                Invoke("OnComplete", 0.5f);
                count++;
                gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
    }

    public void OnComplete()
    {
        // A count of 2 means the second wipe has just finished.
        if (count == 2)
        {
            TattooDrawButton.SetActive(true);
            iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            SprayPoint.SetActive(false);
        }
        else
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            SprayBottel.SetActive(true);
            // OnComp runs on this tissue when the bottle arrives at x 0.
            iTween.MoveTo(SprayBottel, iTween.Hash("x", 0f, "time", 0.7f, "easetype", iTween.EaseType.linear,
                "oncomplete", "OnComp", "oncompletetarget", gameObject));
        }
    }

    public void OnComp()
    {
        Debug.Log("Again & Again");
        // Parks the tissue off-screen to the right and resets the fill, so the next round starts
        // at zero; SprayScript's AllDone later slides it back in.
        gameObject.transform.position = new Vector3(7f, -3.86f, 0f);
        Pbar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
    }
}
