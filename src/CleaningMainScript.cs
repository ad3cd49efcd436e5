/*
 * Drives the tattoo scene for the body part chosen earlier, which is read from
 * GameManager.Instance.parts (0, 1 or 2). Start shows the matching character. DesignTattoo hides
 * the table and button, opens the panel for that part and collects the objects tagged Mask and
 * Collider. Each tattoo button method shows one child of its group and calls ResetThings, which
 * restores those collected masks and colliders and the progress bar, so DesignTattoo has to run
 * first for the reset to reach this scene's objects. CameraBtn switches to a framed view, and the
 * navigation methods set shared GameManager flags before they load scenes by build index.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CleaningMainScript : MonoBehaviour {
    public GameObject NextCustButton,NextBodyButton;
    public GameObject StarPart;
    public GameObject PBar;
    public GameObject BackBtn;
    public GameObject TattooMachine;
    public GameObject MaskOBJ;
    public GameObject GridBg;
    public GameObject NeckTattooPanel;
    public GameObject ArmTattooPanel;
    public GameObject BodyPartTattooPanel;
    public GameObject CameraButton;
    public GameObject frame;
    public int count = 0;

    public GameObject[] Mask;
    public GameObject[] Colliders;

    public GameObject NeckTattoos;
    public GameObject ArmTattoos;
    public GameObject BodyTattoos;
    public GameObject Button;
    public GameObject Table;

    public GameObject Characters;

    public GameObject Loading1;
    public GameObject Loading2;

    // Use this for initialization
    void Start () {
        DMAD.Instance.LogEvent("CleaningScene");
         // Characters needs a child for every value parts can take; with fewer children GetChild
         // fails on an index such as 2.
         Characters.transform.GetChild(GameManager.Instance.parts).gameObject.SetActive(true);
    }
    /// <summary>
    /// Invoked by name from ResetThings one second later, to hide the StarPart shown there.
    /// </summary>
    public void ClosePart()
    {
        StarPart.SetActive(false);
    }
    /// <summary>
    /// Prepares the scene after a new tattoo is picked. It flashes StarPart for one second, hides
    /// the camera button, shows every object in Mask again, turns each BoxCollider in Colliders
    /// back on, slides TattooMachine in and empties the bar. Both arrays are filled by
    /// DesignTattoo, and each entry in Colliders needs a BoxCollider.
    /// </summary>
    public void ResetThings()
    {
        StarPart.SetActive(true);
        // Invoke looks up the method by its string name, so renaming ClosePart without changing
        // this string would leave StarPart showing.
        Invoke("ClosePart", 1f);
        CameraButton.SetActive(false);
        for (int i = 0; i < Mask.Length; i++)
        {
            Mask[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < Colliders.Length; i++)
        {
            Colliders[i].GetComponent<BoxCollider>().enabled = true;
        }
        TattooMachine.SetActive(true);
        // Only x is animated, linearly over 0.7 seconds, so y and z keep their current values.
        iTween.MoveTo(TattooMachine, iTween.Hash("x", -1.43f, "time", 0.7f, "easetype", iTween.EaseType.linear));
        // Scaling child 0 of PBar to y 0 collapses it vertically, so the bar starts again from
        // empty; x and z stay at 1.
        PBar.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 0, 1);
        GameManager.Instance.IsBar = true;
    }
    /// <summary>
    /// Sets Home to 1 and clears Character to 0 before loading build index 4. NextTattoo loads the
    /// same index but leaves these values as they are.
    /// </summary>
    public void NextCustomer()
    {
        GameManager.Instance.Home = 1;
        GameManager.Instance.Character = 0;
        SceneManager.LoadScene(4);
    }
    public void NextTattoo()
    {
        SceneManager.LoadScene(4);
    }
    public void BackButton()
    {
        // LoadScene finishes on a later frame, so the two flag resets after it still run while
        // this scene is active.
        SceneManager.LoadScene(2); 
        GameManager.Instance.IsDragging = false;
        GameManager.Instance.isUp = false;
    }
    // Update is called once per frame
    void Update ()
    {        
        
		
	}
    /// <summary>
    /// Applies the same resets as NextCustomer, but loads build index 1, which is also the index
    /// PartsSelection.BackButton loads.
    /// </summary>
    public void Home()
    {
        GameManager.Instance.Home = 1;
        GameManager.Instance.Character = 0;
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// Switches to a framed view by hiding the grid, the machine, all three tattoo panels and the
    /// camera and back buttons, then showing frame and NextBodyButton.
    /// </summary>
    public void CameraBtn()
    {
        DMAD.Instance.LogEvent("CameraClicked");
        // Setting isFromCleaning to false means the next PartsSelection Start shows its own
        // interstitial.
        GameManager.Instance.isFromCleaning = false;
        GameManager.Instance.Cp = true;
        AdsCalling.Instance.ShowInterstitial();
        GridBg.SetActive(false);
        TattooMachine.SetActive(false);
        NeckTattooPanel.SetActive(false);
        ArmTattooPanel.SetActive(false);
        BodyPartTattooPanel.SetActive(false);
        CameraButton.SetActive(false);
        frame.SetActive(true);
        BackBtn.SetActive(false);
        NextBodyButton.SetActive(true);
    }
    /// <summary>
    /// Enters design mode for the part stored in parts. Exactly one branch runs for 0, 1 or 2. Any
    /// other value leaves only the grid showing, with Table and Button hidden, and Mask and
    /// Colliders keep their earlier contents.
    /// </summary>
    public void DesignTattoo()
    {   
        GameManager.Instance.IsDragging = false;
        GameManager.Instance.isUp = false;
        // isFromCleaning set to true makes PartsSelection.Start skip its interstitial, since one
        // is requested on the next line.
        GameManager.Instance.isFromCleaning = true;
        AdsCalling.Instance.ShowInterstitial();
        DMAD.Instance.LogEvent("TatooDesigning");
        GridBg.SetActive(true);
        Table.SetActive(false);
        Button.SetActive(false);
        if (GameManager.Instance.parts == 0)
        {
            // MaskOBJ is activated before the tag searches because FindGameObjectsWithTag returns
            // only active objects, so tagged objects under it are found only once it is on.
            MaskOBJ.SetActive(true);
            Mask = GameObject.FindGameObjectsWithTag("Mask");
            Debug.Log(Mask.Length);
            NeckTattooPanel.SetActive(true);
            iTween.MoveTo(NeckTattooPanel, iTween.Hash("x", -2.21f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            // Colliders is searched after the panel is turned on, so tagged objects made active by
            // the lines above are included; these are the colliders ResetThings turns back on.
            Colliders = GameObject.FindGameObjectsWithTag("Collider");
            Debug.Log(Colliders.Length);
        }
        if (GameManager.Instance.parts == 1)
        {
            MaskOBJ.SetActive(true);
            Mask = GameObject.FindGameObjectsWithTag("Mask");
            Debug.Log(Mask.Length);
            ArmTattooPanel.SetActive(true);
            iTween.MoveTo(ArmTattooPanel, iTween.Hash("x", -2.21f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            Colliders = GameObject.FindGameObjectsWithTag("Collider");
            Debug.Log(Colliders.Length);
        }        
        if (GameManager.Instance.parts == 2)
        {
            MaskOBJ.SetActive(true);
            Mask = GameObject.FindGameObjectsWithTag("Mask");
            Debug.Log(Mask.Length);
            BodyPartTattooPanel.SetActive(true);
            iTween.MoveTo(BodyPartTattooPanel, iTween.Hash("x", -2.21f, "time", 0.7f, "easetype", iTween.EaseType.linear));
            Colliders = GameObject.FindGameObjectsWithTag("Collider");
            Debug.Log(Colliders.Length);
        }
    }
        
    //Neck Tattoo Functions    
    public void NeckTattoo0()
    {
        // Each NeckTattooN hides every child of NeckTattoos, then shows only child N and calls
        // ResetThings. NeckTattoos must have at least N+1 children; for example, NeckTattoo4 needs
        // five.
        for(int i=0;i< NeckTattoos.transform.childCount; i++)
        {
            NeckTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Hiding all children first means that picking several tattoos in a row never leaves two
        // of them showing.
        NeckTattoos.transform.GetChild(0).gameObject.SetActive(true);
        ResetThings();
    }
    public void NeckTattoo1()
    {
        for (int i = 0; i < NeckTattoos.transform.childCount; i++)
        {
            NeckTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        NeckTattoos.transform.GetChild(1).gameObject.SetActive(true);
        ResetThings();
    }
    public void NeckTattoo2()
    {
        for (int i = 0; i < NeckTattoos.transform.childCount; i++)
        {
            NeckTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        NeckTattoos.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }
    public void NeckTattoo3()
    {
        for (int i = 0; i < NeckTattoos.transform.childCount; i++)
        {
            NeckTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        NeckTattoos.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }
    public void NeckTattoo4()
    {
        for (int i = 0; i < NeckTattoos.transform.childCount; i++)
        {
            NeckTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        NeckTattoos.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }


    //Arm Tattoo Functions
    public void ArmTattoo0()
    {
        // ArmTattoo0 through ArmTattoo4 repeat the show-one-child pattern on ArmTattoos, so the
        // group needs at least five children for every button to work.
        for (int i = 0; i < ArmTattoos.transform.childCount; i++)
        {
            ArmTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        ArmTattoos.transform.GetChild(0).gameObject.SetActive(true);
        ResetThings();
    }
    public void ArmTattoo1()
    {
        for (int i = 0; i < ArmTattoos.transform.childCount; i++)
        {
            ArmTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        ArmTattoos.transform.GetChild(1).gameObject.SetActive(true);
        ResetThings();
    }
    public void ArmTattoo2()
    {
        for (int i = 0; i < ArmTattoos.transform.childCount; i++)
        {
            ArmTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        ArmTattoos.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }
    public void ArmTattoo3()
    {
        for (int i = 0; i < ArmTattoos.transform.childCount; i++)
        {
            ArmTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        ArmTattoos.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }
    public void ArmTattoo4()
    {
        for (int i = 0; i < ArmTattoos.transform.childCount; i++)
        {
            ArmTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        ArmTattoos.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }
    // Body Tattoo Functions
    public void BodyTattoo0()
    {
        // BodyTattoo0 through BodyTattoo4 apply the same pattern to BodyTattoos.
        for (int i = 0; i < BodyTattoos.transform.childCount; i++)
        {
            BodyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BodyTattoos.transform.GetChild(0).gameObject.SetActive(true);
        ResetThings();
    }
    public void BodyTattoo1()
    {
        for (int i = 0; i < BodyTattoos.transform.childCount; i++)
        {
            BodyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BodyTattoos.transform.GetChild(1).gameObject.SetActive(true);
        ResetThings();
    }
    public void BodyTattoo2()
    {
        for (int i = 0; i < BodyTattoos.transform.childCount; i++)
        {
            BodyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BodyTattoos.transform.GetChild(2).gameObject.SetActive(true);
        ResetThings();
    }
    public void BodyTattoo3()
    {
        for (int i = 0; i < BodyTattoos.transform.childCount; i++)
        {
            BodyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        BodyTattoos.transform.GetChild(3).gameObject.SetActive(true);
        ResetThings();
    }
    public void BodyTattoo4()
    {
        for (int i = 0; i < BodyTattoos.transform.childCount; i++)
        {
            BodyTattoos.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Index 4 is the highest any method here selects, so a sixth child in any of the three
        // groups is never shown by this class.
        BodyTattoos.transform.GetChild(4).gameObject.SetActive(true);
        ResetThings();
    }
}
