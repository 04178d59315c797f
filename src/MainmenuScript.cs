/*
 * Drives the main menu by switching panels on and off, and sets the level and steering input that
 * the gameplay scene will use. The chosen level goes into the static Currentlvl before Gameplays
 * loads, and the steering buttons write straight to RCC_Settings while _issteering and
 * _isaccelerator mirror them. When FunctionScript.Next is set, Start opens level selection in
 * place of the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainmenuScript : MonoBehaviour {
    public GameObject Mainmenu;
    public GameObject lvlselection;
    public GameObject quit;
    public GameObject Seeting;
    public GameObject LoadingScreen;
    public static int Currentlvl;
	 bool _issteering;
	 bool _isaccelerator;
	
	
	// Use this for initialization
	void Start () {
	// The steering choice starts from the RCC input in use, which outlives scene loads.
	_issteering = RCC_Settings.instance.useSteeringWheelForSteering;
	_isaccelerator = RCC_Settings.instance.useAccelerometerForSteering;
	if(FunctionScript.Next==true)
        {
            lvlselection.SetActive(true);
            Mainmenu.SetActive(false);
        }
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnPlay()
    {
       
        Mainmenu.SetActive(false);
        lvlselection.SetActive(true);
    }
    public void OnBack()
    {
        // Level selection is checked first; if neither it nor settings is active, the call does
        // nothing.
        if (lvlselection.activeInHierarchy==true)
        {
            Mainmenu.SetActive(true);
            lvlselection.SetActive(false);
        }
        else if(Seeting.activeInHierarchy==true)
        {
            Seeting.SetActive(false);
            Mainmenu.SetActive(true);
        }
    }
    public void OnQuit()
    {
        Mainmenu.SetActive(false);
        quit.SetActive(true);
    }
    public void OnMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void OnYes()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.cargame");

    }
    public void OnExit()
    {
        Application.Quit();
    }
    public void OnNo()
    {
        quit.SetActive(false);
        Mainmenu.SetActive(true);
    }
    public void OnSeeting()
    {
        Mainmenu.SetActive(false);
        Seeting.SetActive(true);
    }
    /// <summary>
    /// Clears both RCC steering options; FunctionScript shows this state with its right-left
    /// sprite.
    /// </summary>
    public void OnTilt()
    {
		_issteering= false;
		_isaccelerator = false;
		RCC_Settings.instance.useSteeringWheelForSteering = false;
		RCC_Settings.instance.useAccelerometerForSteering = false;
    }
    public void OnSteering()
    {
        // Acts only when both flags are off; with steering or accelerometer already on, the call
        // changes nothing.
        if(_issteering==false && _isaccelerator==false)
        {
            _issteering = true;
			_isaccelerator = false;
			RCC_Settings.instance.useSteeringWheelForSteering = true;
			RCC_Settings.instance.useAccelerometerForSteering = false;
        }
       
            
     }
    public void OnAccelerator()
    {
        // Acts only from steering mode, so reaching the accelerometer from both-off takes
        // OnSteering first.
        if(_issteering == true && _isaccelerator== false)	
        {
            
			_issteering= false;
			_isaccelerator = true;
			RCC_Settings.instance.useSteeringWheelForSteering = false;
			RCC_Settings.instance.useAccelerometerForSteering = true;
        }
  
       
    }
    /// <summary>
    /// level is the level number, from 1 to 15 as PlayerActiveScript expects.
    /// </summary>
    public void Onlvlslction(int level)
    {
        // Static, so the value survives the load of Gameplays, where PlayerActiveScript.Start
        // reads it.
        Currentlvl = level;
        LoadingScreen.SetActive(true);
        Application.LoadLevel("Gameplays");

    }
}
