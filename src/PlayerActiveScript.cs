/*
 * Sets up the gameplay scene for the level stored in MainmenuScript.Currentlvl: it picks the
 * texture on limo_text, turns on one vehicle with its camera and turns the other pair off, then
 * moves that vehicle to a start point for the later levels. Levels 1-4 and 9-12 use Limo, levels
 * 5-8 and 13-15 use Hummer. Any other value, including 0 when no level was picked, leaves both
 * vehicles and cameras as the scene has them.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerActiveScript : MonoBehaviour {
    public GameObject Limo;
	public GameObject LimoCam;
	public GameObject Hummer;
	public GameObject HummerCam;
    /// <summary>
    /// Start points by index: 0 for Limo in levels 9-12, 1 for Hummer in levels 13-15; other levels
    /// keep the vehicle's scene position, and those levels need both entries present.
    /// </summary>
    public Transform[] lvlpos;
    /// <summary>
    /// Index 0 is used for levels up to 4, index 1 for every other level.
    /// </summary>
    public List<Texture> LimoTexture;
    public GameObject limo_text;


    // Use this for initialization
    void Start () {
        // The split is by level number, not vehicle: level 9, a Limo level, still gets
        // LimoTexture[1], and a level of 0 or below gets LimoTexture[0].
        if (MainmenuScript.Currentlvl<=4)
        {
            limo_text.GetComponent<Renderer>().material.mainTexture = LimoTexture[0];
        }
        else
        {
            limo_text.GetComponent<Renderer>().material.mainTexture = LimoTexture[1];
        }
	   // Each branch activates one vehicle and its camera and deactivates the other pair, so
	   // exactly one of the two pairs is active afterwards.
	   if(MainmenuScript.Currentlvl== 1)
        {
            Limo.SetActive(true);
			LimoCam.SetActive(true);
			Hummer.SetActive(false);
			HummerCam.SetActive(false);					
        }
	   else if(MainmenuScript.Currentlvl== 2)
        {
            Limo.SetActive(true);
			LimoCam.SetActive(true);
			Hummer.SetActive(false);
			HummerCam.SetActive(false);					
        }
		      else if(MainmenuScript.Currentlvl== 3)
        {
            Limo.SetActive(true);
			LimoCam.SetActive(true);
			Hummer.SetActive(false);
			HummerCam.SetActive(false);					
        }
		      else if(MainmenuScript.Currentlvl== 4)
        {
            Limo.SetActive(true);
			LimoCam.SetActive(true);
			Hummer.SetActive(false);
			HummerCam.SetActive(false);					
        }
	   else if(MainmenuScript.Currentlvl== 5)
        {
           
			// From level 5 the Hummer pair is active; levels 9-12 switch back to Limo and 13-15 to
			// Hummer again.
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
       else if (MainmenuScript.Currentlvl == 6)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		else if (MainmenuScript.Currentlvl == 7)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		else if (MainmenuScript.Currentlvl == 8)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		else if (MainmenuScript.Currentlvl == 9)
       {
			Hummer.SetActive(false);
			HummerCam.SetActive(false);
            Limo.SetActive(true);
			LimoCam.SetActive(true);			
		}
		else if (MainmenuScript.Currentlvl == 10)
       {
			Hummer.SetActive(false);
			HummerCam.SetActive(false);
            Limo.SetActive(true);
			LimoCam.SetActive(true);			
		}
		else if (MainmenuScript.Currentlvl == 11)
       {
			Hummer.SetActive(false);
			HummerCam.SetActive(false);
            Limo.SetActive(true);
			LimoCam.SetActive(true);			
		}
		else if (MainmenuScript.Currentlvl == 12)
       {
			Hummer.SetActive(false);
			HummerCam.SetActive(false);
            Limo.SetActive(true);
			LimoCam.SetActive(true);			
		}
		else if (MainmenuScript.Currentlvl == 13)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		else if (MainmenuScript.Currentlvl == 14)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		else if (MainmenuScript.Currentlvl == 15)
       {
			Hummer.SetActive(true);
			HummerCam.SetActive(true);
			Limo.SetActive(false);
			LimoCam.SetActive(false);
		}
		
        // Runs after activation, so the moved vehicle is the active one; for example level 10
        // activates Limo above and here takes lvlpos[0]'s position and rotation.
        if(MainmenuScript.Currentlvl == 9 )
        {
            print("Player is in Main3.");
            Limo.transform.position = lvlpos[0].position;
            Limo.transform.rotation = lvlpos[0].rotation;
        }
        if(MainmenuScript.Currentlvl == 10 )
        {
            print("Player is in Main3.");
            Limo.transform.position = lvlpos[0].position;
            Limo.transform.rotation = lvlpos[0].rotation;
        }
        if(MainmenuScript.Currentlvl == 11 )
        {
            print("Player is in Main3.");
            Limo.transform.position = lvlpos[0].position;
            Limo.transform.rotation = lvlpos[0].rotation;
        }
        if(MainmenuScript.Currentlvl == 12 )
        {
            print("Player is in Main3.");
            Limo.transform.position = lvlpos[0].position;
            Limo.transform.rotation = lvlpos[0].rotation;
        }
		// Levels 13-15 place Hummer at lvlpos[1] the same way; levels 1-8 skip every check here.
		if(MainmenuScript.Currentlvl == 13 )
        {
            print("Player is in Main4.");
            Hummer.transform.position = lvlpos[1].position;
            Hummer.transform.rotation = lvlpos[1].rotation;
        }
		if(MainmenuScript.Currentlvl == 14 )
        {
            print("Player is in Main4.");
            Hummer.transform.position = lvlpos[1].position;
            Hummer.transform.rotation = lvlpos[1].rotation;
        }
		if(MainmenuScript.Currentlvl == 15 )
        {
            print("Player is in Main4.");
            Hummer.transform.position = lvlpos[1].position;
            Hummer.transform.rotation = lvlpos[1].rotation;
        }
    }
	
	// Update is called once per frame
	void Update () {
	    
	
	}
}
