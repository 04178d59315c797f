/*
 * Handles the in-game buttons: pause, resume, restart, next, home, start confirmation and the
 * steering-mode switch. Pausing mutes audio and records in checksound that it did, so each way out
 * of the pause restores the sound setting only when the pause changed it. Next, a static flag,
 * outlives the scene load to the main menu, where MainmenuScript.Start reads it. The control
 * switch keeps isSteering and isAccelerometer in step with RCC_Settings and the button's sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class FunctionScript : MonoBehaviour {
    public  GameObject gameplay;
	public  GameObject lvlfail;
	public  GameObject Startpanel;
    public  GameObject Pausepanel;
    /// <summary>
    /// Static, so the value set by OnNext is still there after Mainmenu loads.
    /// </summary>
    public static bool Next=false;
    public static bool checksound= false;
	public static bool isSteering= false;
	public static bool isAccelerometer= false;

	public Button _ControlSwitch;
	public Sprite _Steering;
	public Sprite _RightLeft;
	public Sprite _Tilt;

	/// <summary>
	/// Next and checksound reset per scene; isSteering, isAccelerometer and the button's sprite follow
	/// the RCC steering input in use, as the menu or the last switch left it.
	/// </summary>
	void Start () {
	    Next=false;
	    checksound=false;
		isAccelerometer = RCC_Settings.instance.useAccelerometerForSteering;
		isSteering = isAccelerometer || RCC_Settings.instance.useSteeringWheelForSteering;
		_ControlSwitch.GetComponent<Image> ().sprite = isAccelerometer ? _Tilt : isSteering ? _Steering : _RightLeft;
	}
	
	
	void Update () {
	
	}
    public void OnPause()
    {
        // Only an audible game is muted here; if the stored setting is already off, checksound
        // stays false and later handlers leave the sound setting alone.
        if (PlayerPrefs.GetInt("sound")==1)
        {
            PlayerPrefs.SetInt("sound",0);
            AudioListener.pause = true;
            checksound =true;
            
            print(PlayerPrefs.GetInt("sound"));
            print(AudioListener.volume);
        }
        Pausepanel.SetActive(true);
        gameplay.SetActive(false);
        // Near zero rather than zero; OnResume and OnOk put it back to 1.
        Time.timeScale = 0.001f;
    }
    public void OnResume()
    {
        if(checksound)
        {
        AudioListener.pause = false;
            PlayerPrefs.SetInt("sound", 1);
            checksound=false;
        
            print(PlayerPrefs.GetInt("sound"));
            print(AudioListener.volume);
        }
		gameplay.SetActive(true);
        Pausepanel.SetActive(false);
        Time.timeScale = 1;
    }
    public void OnRestart()
    {
        if (checksound)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("sound", 1);
            checksound = false;

            print(PlayerPrefs.GetInt("sound"));
            print(AudioListener.volume);
        }
        // Reloads the scene now open; static fields such as checksound and Next keep their values
        // across the load.
        Application.LoadLevel(Application.loadedLevel);

    }
    public void OnNext()
    {
        if (checksound)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("sound", 1);
            checksound = false;

            print(PlayerPrefs.GetInt("sound"));
            print(AudioListener.volume);
        }
        Next =true;
        
        Application.LoadLevel("Mainmenu");

    }
    public void OnHome()
    {
        if (checksound)
        {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("sound", 1);
            checksound = false;

            print(PlayerPrefs.GetInt("sound"));
            print(AudioListener.volume);
        }
        Application.LoadLevel("Mainmenu");

    }
    public void OnOk()
    {
        TimerScript.textOk = true;
        gameplay.SetActive(true);
        Startpanel.SetActive(false);
        Time.timeScale = 1.0f;

    }

	/// <summary>
	/// Cycles right-left, then steering wheel, then tilt, then back: both flags false selects
	/// steering, steering alone selects tilt, and any state with the accelerometer on returns to
	/// right-left.
	/// </summary>
	public void controlSwitch()
	{
		if(isSteering == false && isAccelerometer == false)
		{
			isSteering = true;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			_ControlSwitch.GetComponent<Image> ().sprite = _Steering;
		}
		else if(isAccelerometer == false && isSteering == true)
		{
			// isSteering stays true here, so the next call falls to the else branch and clears
			// both.
			isAccelerometer = true;
			RCC_Settings.instance.useAccelerometerForSteering= true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			_ControlSwitch.GetComponent<Image> ().sprite = _Tilt;
		}
		else
		{
			isSteering = false;
			isAccelerometer = false;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = false;
			_ControlSwitch.GetComponent<Image> ().sprite = _RightLeft;
		}
	}
}
