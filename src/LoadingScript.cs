using UnityEngine;

/// <summary>
/// This script is for loadingscene which play games intro and loading effect
/// </summary>
public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {      
		iTween.ScaleTo (transform.gameObject.transform.GetChild(0).gameObject,iTween.Hash("x",1.0,"time",3f,"easetype",iTween.EaseType.linear,"oncomplete","onComplete","oncompletetarget",gameObject));

    }
    public void onComplete()
    {
        gameObject.SetActive(false);
    }
    
    // Update is called once per frame
    void Update () {
	
	}

	public void CallAds(){
		
	}
}
