using UnityEngine;

/// <summary>
/// Mutes by volume, using the "sound" pref as its state: 1 on, 0 off.
/// </summary>
public class mutesounds : MonoBehaviour {
	public bool muted = false;

	public GameObject SoundOn;

	public GameObject Soundoff;

	// Use this for initialization
	void Start () {

		// A mute outlives scene loads: the pref and the icons follow the volume.
		muted = AudioListener.volume == 0;
		PlayerPrefs.SetInt("sound",muted ? 0 : 1);
		SoundOn.SetActive (!muted);
		Soundoff.SetActive (muted);
	
	}
	public void Sound_On(){

		// Sound_On sets volume to 0 and acts only while the pref is 1, so a repeated call does
		// nothing.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			Soundoff.SetActive (true);
			SoundOn.SetActive (false);
			AudioListener.volume = 0;

			PlayerPrefs.SetInt ("sound",0);

		}
	}
	public void Sound_Off(){
		if (PlayerPrefs.GetInt ("sound") == 0) {

			Soundoff.SetActive (false);
			SoundOn.SetActive (true);
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt ("sound", 1);
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
