using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Opens each of four gate pairs while the player is within 11 units of its gate point, and keeps
/// the coin score for the level.
/// </summary>
public class PlayerScript : MonoBehaviour {
public Text CoinCounter;
int lvlcoins;
public Transform[] PG;
float dist;
float speed;
public GameObject player;
public List<GameObject> Point1Gates;
public List<GameObject> Point2Gates;
public List<GameObject> Point3Gates;
public List<GameObject> Point4Gates;

public List<GameObject> P1GT;
public List<GameObject> P2GT;
public List<GameObject> P3GT;
public List<GameObject> P4GT;

	// Use this for initialization
	void Start () 
	{
	// Distance each gate moves per frame, so opening speed follows frame rate: 0.06 at 60 fps is
	// 3.6 units per second.
	speed = 0.06f;
	lvlcoins = 0;
	// The "coin" pref is a flag, not the count: 0 at start, 1 once any coin is taken.
	PlayerPrefs.SetInt("coin",0);

	}
	
	// Update is called once per frame
	void Update () 
	{
	
		// Check distance and move the gates towards their targets when the player is close

		//1st gate
		if(PG[0]){
			dist = Vector3.Distance(PG[0].position, player.transform.position);
			print("Distance to Gate1 is :" + dist);
			// Gates move only while the player stays within 11 units; leaving stops them part way,
			// and MoveTowards never passes its target.
			if (dist <= 11){
			//Move gates towards their target positions
			Point1Gates[0].transform.position = Vector3.MoveTowards(Point1Gates[0].transform.position, P1GT[0].transform.position, speed);
			// Gate i moves toward target i of the matching list, so both lists need at least two
			// entries.
			Point1Gates[1].transform.position = Vector3.MoveTowards(Point1Gates[1].transform.position, P1GT[1].transform.position, speed);
			}
		}
		//2nd gate
		if (PG[1])
		{
			dist = Vector3.Distance (PG [1].position, player.transform.position);
			print ("Distance to Gate2 is :" + dist);
			if (dist <= 11) {
				//Move gates towards their target positions
				Point2Gates [0].transform.position = Vector3.MoveTowards (Point2Gates [0].transform.position, P2GT [0].transform.position,speed);
				Point2Gates [1].transform.position = Vector3.MoveTowards (Point2Gates [1].transform.position, P2GT [1].transform.position,speed);
			}
		}
		//3rd gate
		if (PG[2])
		{
			dist = Vector3.Distance (PG [2].position, player.transform.position);
			print ("Distance to Gate3 is :" + dist);
			if (dist <= 11) {
				//Move gates towards their target positions
				Point3Gates [0].transform.position = Vector3.MoveTowards (Point3Gates [0].transform.position, P3GT [0].transform.position, speed);
				Point3Gates [1].transform.position = Vector3.MoveTowards (Point3Gates [1].transform.position, P3GT [1].transform.position, speed);
			}
		}
		//4th gate
		if (PG[3])
		{
			dist = Vector3.Distance (PG [3].position, player.transform.position);
			print ("Distance to Gate4 is :" + dist);
			if (dist <= 11) {
				//Move gates towards their target positions
				Point4Gates [0].transform.position = Vector3.MoveTowards (Point4Gates [0].transform.position, P4GT [0].transform.position, speed);
				Point4Gates [1].transform.position = Vector3.MoveTowards (Point4Gates [1].transform.position, P4GT [1].transform.position, speed);
			}
		}
	}





	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Coin") 
			{
				print ("Coin Collision.");
				// Each coin is worth 2 points.
				lvlcoins += 2;
				PlayerPrefs.SetInt ("coin", 1);
				CoinCounter.text = lvlcoins.ToString();
				// Destroying the coin keeps it from being counted on a later trigger entry.
				Destroy(col.gameObject);
        }
	}          
}
