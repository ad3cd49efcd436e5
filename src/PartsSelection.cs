/*
 * Lets the player pick one of three body parts and stores the choice as
 * GameManager.Instance.parts, which CleaningMainScript reads. Each pick shows its StarPartsBoy
 * entry and tick, hides the other two and reveals the Next button, which loads build index 3.
 */
using UnityEngine.SceneManagement;

using UnityEngine;

public class PartsSelection : MonoBehaviour {
    public GameObject[] StarPartsGirl;
    public GameObject[] StarPartsBoy;
    public GameObject BoysParts;
    public GameObject Loading;
    public GameObject NextButton;
    public GameObject BodyTick;
    public GameObject ArmTick;
    public GameObject BodyBackTick;
	// Use this for initialization
	void Start () {
        DMAD.Instance.LogEvent("SelectionScene");
        // DesignTattoo sets isFromCleaning to true and CameraBtn sets it to false; when it is
        // true, the interstitial is skipped here. Clearing it afterwards limits the skip to one
        // arrival.
        if(!GameManager.Instance.isFromCleaning)
        {
            AdsCalling.Instance.ShowInterstitial();
        }

        GameManager.Instance.isFromCleaning = false;
    }
	
	// Update is called once per frame
	void Update () {
	}

    public void BoyBodyFunc()
    {
        DMAD.Instance.LogEvent("NeckSelected");
        // StarPartsBoy needs at least three entries. CleaningMainScript.DesignTattoo opens
        // NeckTattooPanel for the value 0 set here.
        StarPartsBoy[0].SetActive(true);
        StarPartsBoy[1].SetActive(false);
        StarPartsBoy[2].SetActive(false);
        GameManager.Instance.parts = 0;
        NextButton.SetActive(true);
        BodyTick.SetActive(true);
        ArmTick.SetActive(false);
        BodyBackTick.SetActive(false);
    }
    public void BoyArmFunc()
    {
        DMAD.Instance.LogEvent("ArmSelected");
        StarPartsBoy[0].SetActive(false);
        StarPartsBoy[1].SetActive(true);
        StarPartsBoy[2].SetActive(false);
        // For the value 1, DesignTattoo opens ArmTattooPanel.
        GameManager.Instance.parts = 1;
        NextButton.SetActive(true);
        BodyTick.SetActive(false);
        ArmTick.SetActive(true);
        BodyBackTick.SetActive(false);
    }    
    public void BoyBodyBackFunc()
    {
        DMAD.Instance.LogEvent("BackSelected");
        StarPartsBoy[0].SetActive(false);
        StarPartsBoy[1].SetActive(false);
        StarPartsBoy[2].SetActive(true);
        // For the value 2, DesignTattoo opens BodyPartTattooPanel.
        GameManager.Instance.parts = 2;
        NextButton.SetActive(true);
        BodyTick.SetActive(false);
        ArmTick.SetActive(false);
        BodyBackTick.SetActive(true);
    }

    public void NextButtonAction()
    {
        SceneManager.LoadScene(3);
    }

    public void BackButton()
    {
        SceneManager.LoadScene(1);
    }
}
