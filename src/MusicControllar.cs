/*
 * Keeps one music object alive across scene loads: each copy's Awake destroys every other copy's
 * game object, so the copy that wakes last, such as one in a newly loaded scene, survives.
 */
using UnityEngine;

/// <summary>
/// This script create music controllar for main menu scene 
/// </summary>
public class MusicControllar : MonoBehaviour {

	public static MusicControllar Instance;
	MusicControllar[] _Instances;
	void Awake ()
	{
		// The result includes this object, which the check below skips.
		_Instances = FindObjectsOfType<MusicControllar> ();

		for (int i = 0; i < _Instances.Length; i++) {

			if (_Instances [i] != this) {

				Destroy (_Instances [i].gameObject);
			}
		}

		DontDestroyOnLoad (this.gameObject);

	}
	void InstantiateController(){
		if (Instance== null) {
			Instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
		if (this != Instance) {
			Destroy (Instance.gameObject);
		}
	}
}
