using UnityEngine;

/// <summary>
/// Pauses or resumes all audio and swaps the on/off icons to match, starting with the icon of the
/// current state, as a pause outlives scene loads.
/// </summary>
public class SoundScript : MonoBehaviour {
	public GameObject sound_on;
	public GameObject sound_off;
	// Use this for initialization
	void Start () {
		sound_on.SetActive (!AudioListener.pause);
		sound_off.SetActive (AudioListener.pause);
	}

	// Update is called once per frame
	void Update () {
	
	}
	// Toggles the sound: if it is paused it is turned on, otherwise it is turned off
	public void OnSound()
	{
		// AudioListener.pause is the state the toggle reads; the "sound" pref only mirrors it, 1
		// on and 0 off.
		if (AudioListener.pause) 
		{
			PlayerPrefs.SetInt ("sound", 1);
			sound_on.SetActive (true);
			sound_off.SetActive (false);
			AudioListener.pause = false;
			
		} 
		else 
		{

			PlayerPrefs.SetInt ("sound", 0);
			sound_off.SetActive (true);
			sound_on.SetActive (false);
			AudioListener.pause = true;

		}


	}
}
