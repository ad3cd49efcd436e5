/*
 * Swings the object back and forth without end. Start rotates it to z -25 over 0.7 s, onComplete
 * rotates it to z 25, and that tween's completion calls Start again.
 */
using UnityEngine;

public class ItweenEffect : MonoBehaviour {

    // Use this for initialization
    void Start () {
        iTween.RotateTo(gameObject, iTween.Hash("z", -25f, "time", 0.7f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
    }

    public void onComplete()
    {
        iTween.RotateTo(gameObject, iTween.Hash("z", 25f, "time", 0.7f, "easetype", iTween.EaseType.linear,"oncomplete", "Start", "oncompletetarget", gameObject));
    }

    // Update is called once per frame
    void Update () {
		
	}
}
