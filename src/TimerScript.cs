/*
 * Runs a per-level countdown: Start picks the starting seconds from MainmenuScript.Currentlvl, and
 * once the static textOk flag is set, each frame subtracts elapsed time, shows minutes and
 * seconds, and at zero nearly freezes time and swaps the gameplay panel for the fail panel.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class TimerScript : MonoBehaviour {
	public GameObject GamePlay_panel;
	public GameObject Levelfail_panel;
	public GameObject lvl_completePanel;
	public Text timer;
	/// <summary>
	/// Static, so other scripts can read or change the remaining time.
	/// </summary>
	public static float Count;
		int secondsLeft;
	public static bool textOk;
	public bool  isFailed;

	// Use this for initialization
	void Start () {
		isFailed = false;
		textOk = false;
		if(MainmenuScript.Currentlvl == 1)
		{
			Count = 60;

		}
		else if(MainmenuScript.Currentlvl == 2)
		{
			Count = 75;
		}
		else if(MainmenuScript.Currentlvl == 3)
		{
			Count = 90;

		}
		else if(MainmenuScript.Currentlvl == 4)
		{
			Count = 100;
		}
		else if(MainmenuScript.Currentlvl == 5)
		{
			Count = 110;
		}
		else if(MainmenuScript.Currentlvl == 6)
		{
			Count = 125;

		}
		else if(MainmenuScript.Currentlvl == 7)
		{
			Count = 90;
		}
		else if(MainmenuScript.Currentlvl == 8)
		{
			Count = 75;
		}
		else if(MainmenuScript.Currentlvl == 9)
		{
			Count = 110;
		}
		else if(MainmenuScript.Currentlvl == 10)
		{
			Count = 110;
		}
		else if(MainmenuScript.Currentlvl == 11)
		{
			Count = 150;
		}
		else if(MainmenuScript.Currentlvl == 12)
		{
			Count = 150;
		}
		else if(MainmenuScript.Currentlvl == 13)
		{
			Count = 180;
		}
		else if(MainmenuScript.Currentlvl == 14)
		{
			Count = 190;
		}
		else if(MainmenuScript.Currentlvl == 15)
		{
			Count = 210;
		}
		else
		{
			// Any level outside 1 to 15 gets the same 210 seconds as level 15.
			Count = 210;
		}

	}

	// Update is called once per frame
	void Update () {
	
		if (textOk == true) 
			{
				TimerStart ();
			}
	}

	public void TimerStart ()
		{
			Count -= Time.deltaTime;
			// The cast truncates, so 125.7 shows as 2:05 through the {1:00} padding.
			secondsLeft = (int)Count; 
			timer.text =string.Format("{0}:{1:00}", secondsLeft/60, secondsLeft%60);
				// True once Count drops below 1, since (int)0.9 is 0; the panel swap repeats every
				// frame while textOk stays true.
				if (secondsLeft <= 0) 
				{
					timer.text = "0";
					Time.timeScale = 0.00001f;
					print("TimeOut.....");
					Levelfail_panel.SetActive(true);
					GamePlay_panel.SetActive(false);
				}
		}
}
