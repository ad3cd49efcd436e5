using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// This script create namemenu of entire game
/// </summary>

public class MainMenu : MonoBehaviour {
   public GameObject StarParticles;
   public GameObject ExitMenu;

    /// <summary>
    /// Send analytics event
    /// </summary>
	void Start () {
        RALNELOR.Instance.ShowCustomMoreFun();
        RALNELOR.Instance.LogEvent("MainMenu");
	}
   
    public void PlayB()
    {
        RALNELOR.Instance.HideCustomMoreFun();
        SceneManager.LoadScene(2);
    }
    /// <summary>
    /// load level scene
    /// </summary>
    public void LevelSelection()
    {
        StarParticles.SetActive(true);
        Invoke("PlayB", 1);
    }
    // Update is called once per frame
    void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)&&ExitMenu!=null){
			ExitMenu.SetActive (true);
		}
	}
	public void ExitPanel(){
		ExitMenu.SetActive (false);
	}
	public void Exit(){
		Application.Quit();
	}

    public void RateUs()
    {
        Debug.Log("RateUs");
        Application.OpenURL(RALNELOR.Instance.ShowRateUs());
    }
    public void MoreFun()
    {
        Debug.Log("More Fun");
        Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
    }

}
