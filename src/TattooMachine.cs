/*
 * Drives a draggable tattoo machine. While it is dragged, its first child's collider hides each
 * "Mask"-tagged object it touches. It also counts the "Collider"-tagged objects it touches,
 * disabling each one's collider and growing the progress bar's fill by 0.2. On the fifth hit it
 * hides the bar, shows the camera button and clears GameManager.IsBar. The pointer and bar appear
 * on press only while IsBar is true, and release snaps the machine back and stops its sound.
 */
using UnityEngine;

public class TattooMachine : MonoBehaviour {
    private Vector3 ScreenPoint;
    private Vector3 Offset;

    public GameObject MachinePointer;
    public GameObject CameraButton;
    /// <summary>
    /// Start overwrites both arrays with tag lookups, so values assigned in the Inspector are
    /// replaced.
    /// </summary>
    public GameObject[] Mask;
    public GameObject[] EndCollider;
    public GameObject Clone;

    public GameObject PBar;

    // Use this for initialization
    void Start()
    {
        // The bar fill starts at zero height; five end hits of 0.2 bring it to a height of 1.
        PBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
        // FindGameObjectsWithTag returns only objects that are active when Start runs.
        Mask = GameObject.FindGameObjectsWithTag("Mask");
        EndCollider = GameObject.FindGameObjectsWithTag("Collider");
    
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    void OnMouseDown()
    {
         if (GameManager.Instance.IsBar == true)
        {
            MachinePointer.SetActive(true);
            PBar.SetActive(true);
        }   
        // The machine's sound plays only while it is held.
        gameObject.GetComponent<AudioSource>().enabled = true;
        ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3
        (Input.mousePosition.x, Input.mousePosition.y, 0));
    }

    void OnMouseUp()
    {
        if (GameManager.Instance.IsBar == true)
        {
            MachinePointer.SetActive(false);
            PBar.SetActive(false);
        }            
       
        // Rest position the machine returns to on every release.
        gameObject.transform.position = new Vector3(-1.43f, -2.7f, -0.85f);
        gameObject.GetComponent<AudioSource>().enabled = false;

    }


    bool isDragging = false;
    bool IsDone;
    /// <summary>
    /// Number of end colliders touched in the current round.
    /// </summary>
    public int count = 0;
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }
        Vector3 CurrentScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 CurrentPosition = Camera.main.ScreenToWorldPoint(CurrentScreenPoint) + Offset;
        transform.position = CurrentPosition;

        for (int i = 0; i < Mask.Length; i++)
        {
            // Only masks with an enabled collider are hidden when the child collider overlaps
            // them.
            if (transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(Mask[i].gameObject.GetComponent<BoxCollider>().bounds) && Mask[i].gameObject.GetComponent<BoxCollider>().enabled == true)
            {
                MachinePointer.SetActive(false);
                Mask[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < EndCollider.Length; i++)
        {
            if (transform.GetChild(0).GetComponent<BoxCollider>().bounds.Intersects(EndCollider[i].gameObject.GetComponent<BoxCollider>().bounds) && EndCollider[i].gameObject.GetComponent<BoxCollider>().enabled == true)
            {
                count++;
                // Disabling the collider makes each end object count once, even though OnMouseDrag
                // runs every frame while it is touched.
                EndCollider[i].gameObject.GetComponent<BoxCollider>().enabled = false;
                Debug.Log(count);
                // Grows the fill by 0.2 per hit; after five hits the height is 0.2 × 5 = 1.
                PBar.transform.GetChild(0).transform.localScale = new Vector3(1, PBar.transform.GetChild(0).transform.localScale.y + 0.2f, 1);
                if (count == 5)
                {
                    PBar.SetActive(false);
                    OpenCamera();                  
                    // With IsBar false, later presses no longer show the pointer or the bar.
                    GameManager.Instance.IsBar = false;
                    Debug.Log(GameManager.Instance.IsBar);
                    // The counted colliders stay disabled, so a new round needs them enabled again
                    // before count can rise.
                    count = 0;
                }
            }
        }
    }

    public void OpenCamera()
    {
        CameraButton.SetActive(true);
    }
}
