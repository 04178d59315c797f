/*
 * Runs one level of a passenger pickup run for the car this script sits on. Start reads the static
 * MainmenuScript.Currentlvl to switch on that level's objects and hide every stop after the first.
 * Entering a stop trigger, tagged Parking through Parking4, sends that stop's passenger walking to
 * the car, holds the car still and reveals the next stop or the end point. The passenger's
 * collision with the car ends the walk. Entering EndParking saves progress and walks the collected
 * passengers to the level's target. Separately, Update slides gate pairs open as the car nears
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Most per-level lists are indexed from Currentlvl minus the first level that uses them, so each
/// list holds one entry per eligible level. For example, Parking2Passengers starts at level 3, so
/// level 3 reads index 0 and level 15 reads index 12.
/// </summary>
public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Each walking flag is set by the matching stop trigger in OnTriggerEnter and cleared by the
	/// matching collision in OnCollisionEnter; while it is set, Update moves that passenger and
	/// zeroes the car's velocity.
	/// </summary>
	bool isPassenger1Walking = false;
	bool isAtEndParking = false;
	bool isPassenger2Walking = false;
	bool isPassenger3Walking = false;
	bool isPassenger4Walking = false;

	/// <summary>
	/// Indexed by Currentlvl - 1, so it needs an entry for every level from 1 up.
	/// </summary>
	public List<GameObject> Civil;
	/// <summary>
	/// Only OnCollisionEnter reads ParkingS1, to disable the first stop's collider after pickup.
	/// </summary>
	public List<GameObject> ParkingS1;
	public List<GameObject> ParkingS2;
	public List<GameObject> ParkingS3;
	public List<GameObject> ParkingS4;
	/// <summary>
	/// The end point for each level, indexed by Currentlvl - 1; Start hides it, and the trigger of
	/// the level's last stop shows it again.
	/// </summary>
	public List<GameObject> EndParking;
	/// <summary>
	/// The walk target for Limopassengers once the car reaches the end, indexed by Currentlvl - 1.
	/// </summary>
	public List<GameObject> TargetObjects;
	public List<GameObject> lvlsobjects;
	/// <summary>
	/// Index 0 is used on every level, index 1 from level 3, index 2 on level 4 and levels 6 to 15,
	/// and index 3 from level 11. This matches the number of stops each level has.
	/// </summary>
	public List<GameObject> Limopassengers;
	public List<GameObject> Parking2Passengers;
	public List<GameObject> Parking3Passengers;
	public List<GameObject> Parking4Passengers;

	public GameObject Player;
	/// <summary>
	/// The point that walking passengers move toward. The collision that ends the walk is reported
	/// to this script's own collider.
	/// </summary>
	public GameObject Playerobject;

	public Camera LerpCam;
	/// <summary>
	/// Hidden in Start, shown while a passenger walks or the end sequence runs, and hidden again
	/// when a passenger reaches the car.
	/// </summary>
	public GameObject Camera;

	/// <summary>
	/// Gate trigger points, one for each PointNGates pair; a null or destroyed entry skips that
	/// pair's check in Update.
	/// </summary>
	public Transform[] PG;

	/// <summary>
	/// Each PointNGates list holds two gates that Update moves toward the two transforms at the
	/// same indices of the matching PNGT list.
	/// </summary>
	public List<GameObject> Point1Gates;
	public List<GameObject> Point2Gates;
	public List<GameObject> Point3Gates;
	public List<GameObject> Point4Gates;

	public List<GameObject> P1GT;
	public List<GameObject> P2GT;
	public List<GameObject> P3GT;
	public List<GameObject> P4GT;

	/// <summary>
	/// A scratch value, overwritten by each gate check in Update.
	/// </summary>
	private float dist;
	/// <summary>
	/// Gate step in world units per frame; it is not scaled by deltaTime, so at 60 frames per
	/// second a gate moves 3.6 units per second.
	/// </summary>
	private float speed;

	// Use this for initialization
	void Start () {

		speed = 0.06f;

		isPassenger1Walking = false;
		isAtEndParking = false;
		isPassenger2Walking = false;
		isPassenger3Walking = false;

		// Starts hidden; only the trigger and collision handlers below switch it.
		Camera.SetActive (false);

		Civil [MainmenuScript.Currentlvl - 1].GetComponent<Animation>().Play("maleIdle");
		// The first passenger's collider stays off until its stop is entered, so it cannot collide
		// with the car before it starts walking.
		Civil [MainmenuScript.Currentlvl - 1].GetComponent<BoxCollider> ().enabled = false;

		// Each later passenger list only exists from its first level on, so the guard keeps the
		// index at zero or above. For example, level 3 touches Parking2Passengers[0] but nothing
		// in Parking3Passengers.
		if (MainmenuScript.Currentlvl >= 3) {
			Parking2Passengers [MainmenuScript.Currentlvl - 3].GetComponent<Animation> ().Play ("maleIdle");
			Parking2Passengers [MainmenuScript.Currentlvl - 3].GetComponent<BoxCollider> ().enabled= false;
		}
		if (MainmenuScript.Currentlvl >= 4) {			
			Parking3Passengers [MainmenuScript.Currentlvl - 4].GetComponent<Animation> ().Play ("maleIdle");
			Parking3Passengers [MainmenuScript.Currentlvl - 4].GetComponent<BoxCollider> ().enabled = false;
		}
		if (MainmenuScript.Currentlvl >= 11) {			
			Parking4Passengers [MainmenuScript.Currentlvl - 11].GetComponent<Animation> ().Play ("maleIdle");
			Parking4Passengers [MainmenuScript.Currentlvl - 11].GetComponent<BoxCollider> ().enabled = false;
		}

		lvlsobjects [MainmenuScript.Currentlvl - 1].SetActive (true);

		// The end point stays hidden until the last stop of the level is entered.
		EndParking [MainmenuScript.Currentlvl - 1].SetActive (false);

		// Stops 2 to 4 start hidden and are shown in sequence by OnTriggerEnter. At level 5,
		// ParkingS3[1] is hidden here and never shown, because that level ends after stop 2.
		if (MainmenuScript.Currentlvl >= 3) {
			ParkingS2 [MainmenuScript.Currentlvl - 3].SetActive (false);
		}

		if (MainmenuScript.Currentlvl >= 4) {
			ParkingS3 [MainmenuScript.Currentlvl - 4].SetActive (false);
		}

		if (MainmenuScript.Currentlvl >= 11) {
			ParkingS4 [MainmenuScript.Currentlvl - 11].SetActive (false);
		}

		// Resets the time scale to 1, so a value left lower by another part of the game does not
		// freeze this level's Time.deltaTime-based motion.
		Time.timeScale = 1;

		// On levels 13, 14 and 15, the gates at point 3, 2 and 1 respectively start hidden.
		if (MainmenuScript.Currentlvl == 13) {
			Point3Gates[0].SetActive(false);
			Point3Gates[1].SetActive(false);
		}
		if (MainmenuScript.Currentlvl == 14) {
			Point2Gates[0].SetActive(false);
			Point2Gates[1].SetActive(false);
		}
		if (MainmenuScript.Currentlvl == 15) {
			Point1Gates[0].SetActive(false);
			Point1Gates[1].SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		
		// Uses Unity's object truth test, so a missing or destroyed point skips its gates.
		if (PG [0]) {
			dist = Vector3.Distance (PG [0].position, Player.transform.position);
			// The first point opens at 15 units and the others at 11. The gates keep moving only
			// while the car stays in range, and they stop once they reach their targets.
			if (dist <= 15) {
				Point1Gates [0].transform.position = Vector3.MoveTowards (Point1Gates [0].transform.position, P1GT [0].transform.position, speed);
				Point1Gates [1].transform.position = Vector3.MoveTowards (Point1Gates [1].transform.position, P1GT [1].transform.position, speed);
			}
		}
		if (PG [1]) {
			dist = Vector3.Distance (PG [1].position, Player.transform.position);
			if (dist <= 11) {
				Point2Gates [0].transform.position = Vector3.MoveTowards (Point2Gates [0].transform.position, P2GT [0].transform.position, speed);
				Point2Gates [1].transform.position = Vector3.MoveTowards (Point2Gates [1].transform.position, P2GT [1].transform.position, speed);
			}
		}
		if (PG [2]) {
			dist = Vector3.Distance (PG [2].position, Player.transform.position);
			if (dist <= 11) {
				Point3Gates [0].transform.position = Vector3.MoveTowards (Point3Gates [0].transform.position, P3GT [0].transform.position, speed);
				Point3Gates [1].transform.position = Vector3.MoveTowards (Point3Gates [1].transform.position, P3GT [1].transform.position, speed);
			}
		}
		if (PG [3]) {
			dist = Vector3.Distance (PG [3].position, Player.transform.position);
			if (dist <= 11) {
				Point4Gates [0].transform.position = Vector3.MoveTowards (Point4Gates [0].transform.position, P4GT [0].transform.position, speed);
				Point4Gates [1].transform.position = Vector3.MoveTowards (Point4Gates [1].transform.position, P4GT [1].transform.position, speed);
			}
		}

		if (isPassenger1Walking) {			
			// Moves the passenger 0.8 units per second toward the car, so a passenger 4 units away
			// needs about 5 seconds to arrive.
			Civil [MainmenuScript.Currentlvl - 1].transform.position = Vector3.MoveTowards (Civil [MainmenuScript.Currentlvl - 1].transform.position, Playerobject.transform.position, 0.8f * Time.deltaTime);
			// Zeroing the velocity every frame holds the car in place until the passenger's
			// collision clears the flag.
			Player.GetComponent<Rigidbody>().velocity = Vector3.zero;			
		}

		if (isPassenger2Walking) {			
			Parking2Passengers [MainmenuScript.Currentlvl - 3].transform.position = Vector3.MoveTowards (Parking2Passengers [MainmenuScript.Currentlvl - 3].transform.position, Playerobject.transform.position, 0.8f * Time.deltaTime);
			Player.GetComponent<Rigidbody>().velocity = Vector3.zero;			
		}

		if (isPassenger3Walking) {			
			Parking3Passengers [MainmenuScript.Currentlvl - 4].transform.position = Vector3.MoveTowards (Parking3Passengers [MainmenuScript.Currentlvl - 4].transform.position, Playerobject.transform.position, 0.8f * Time.deltaTime);
			Player.GetComponent<Rigidbody>().velocity = Vector3.zero;			
		}

		if (isPassenger4Walking) {			
			Parking4Passengers [MainmenuScript.Currentlvl - 11].transform.position = Vector3.MoveTowards (Parking4Passengers [MainmenuScript.Currentlvl - 11].transform.position, Playerobject.transform.position, 0.8f * Time.deltaTime);
			Player.GetComponent<Rigidbody>().velocity = Vector3.zero; 			
		}

		if (isAtEndParking) {
			
			// Limopassengers[0] walks on every level; the checks below add the other passengers
			// only on levels whose route picked them up.
			Limopassengers[0].transform.position = Vector3.MoveTowards (Limopassengers[0].transform.position, TargetObjects[MainmenuScript.Currentlvl - 1].transform.position, 0.8f * Time.deltaTime);

			// Car Passengers
			if (MainmenuScript.Currentlvl == 3 || MainmenuScript.Currentlvl == 4 || MainmenuScript.Currentlvl == 5 || MainmenuScript.Currentlvl == 6 || MainmenuScript.Currentlvl == 7 
				|| MainmenuScript.Currentlvl == 8 || MainmenuScript.Currentlvl == 9 || MainmenuScript.Currentlvl == 10 || MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12
				|| MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14 || MainmenuScript.Currentlvl == 15) {
				// Levels 3 to 15 have a second stop.
				Limopassengers [1].transform.position = Vector3.MoveTowards (Limopassengers [1].transform.position, TargetObjects [MainmenuScript.Currentlvl - 1].transform.position, 0.8f * Time.deltaTime);
			}

			// Level 5 is left out because its route ends after stop 2; see the Parking2 branch of
			// OnTriggerEnter.
			if (MainmenuScript.Currentlvl == 4 || MainmenuScript.Currentlvl == 6 || MainmenuScript.Currentlvl == 7 || MainmenuScript.Currentlvl == 8 || MainmenuScript.Currentlvl == 9 
				|| MainmenuScript.Currentlvl == 10 || MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12 || MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14
				|| MainmenuScript.Currentlvl == 15) {
				Limopassengers [2].transform.position = Vector3.MoveTowards (Limopassengers [2].transform.position, TargetObjects [MainmenuScript.Currentlvl - 1].transform.position, 0.8f * Time.deltaTime);
			}

			// Only levels 11 to 15 have a fourth stop.
			if (MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12 || MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14 || MainmenuScript.Currentlvl == 15) {
				Limopassengers [3].transform.position = Vector3.MoveTowards (Limopassengers [3].transform.position, TargetObjects [MainmenuScript.Currentlvl - 1].transform.position, 0.8f * Time.deltaTime);
			}


			// Making the car kinematic stops physics from moving it during the end sequence.
			Player.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	/// <summary>
	/// Each branch compares col's tag, so one entry can run at most one branch. A stop's pickup can
	/// run again if the car re-enters it before OnCollisionEnter disables its collider.
	/// </summary>
	public void OnTriggerEnter(Collider col){		

		if(col.gameObject.tag == "Parking"){
			
			print ("Parking 1 Passenger.");
			isPassenger1Walking = true;
			Civil [MainmenuScript.Currentlvl - 1].SetActive (true);			
			Civil [MainmenuScript.Currentlvl - 1].GetComponent<Animation>().Play("maleWalk");
			// Enabling the collider lets the passenger's contact with the car reach
			// OnCollisionEnter, which ends the walk.
			Civil [MainmenuScript.Currentlvl - 1].GetComponent<BoxCollider> ().enabled = true;
			Camera.SetActive (true);

			// Levels 1 and 2 have one stop, so entering it reveals the end point directly.
			if (MainmenuScript.Currentlvl == 1 || MainmenuScript.Currentlvl == 2) {

				EndParking [MainmenuScript.Currentlvl - 1].SetActive (true);

			}

			// Reveals stop 2 at index Currentlvl - 3; for example, level 7 shows ParkingS2[4].
			if(MainmenuScript.Currentlvl == 3) {
				ParkingS2 [0].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 4) {
				ParkingS2 [1].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 5) {
				ParkingS2 [2].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 6) {
				ParkingS2 [3].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 7) {
				ParkingS2 [4].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 8) {
				ParkingS2 [5].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 9) {
				ParkingS2 [6].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 10) {
				ParkingS2 [7].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 11) {
				ParkingS2 [8].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 12) {
				ParkingS2 [9].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 13) {
				ParkingS2 [10].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 14) {
				ParkingS2 [11].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 15) {
				ParkingS2 [12].SetActive (true);
			}
		}

		// This branch indexes Parking2Passengers with Currentlvl - 3, so the tag must only be
		// reached on level 3 or later.
		if(col.gameObject.tag == "Parking2"){
			
			print ("Parking 2 Passenger.");
			isPassenger2Walking = true;
			Parking2Passengers [MainmenuScript.Currentlvl - 3].SetActive (true);			
			Parking2Passengers [MainmenuScript.Currentlvl - 3].GetComponent<Animation>().Play("maleWalk");
			Parking2Passengers [MainmenuScript.Currentlvl - 3].GetComponent<BoxCollider> ().enabled = true;
			Camera.SetActive (true);

			// Levels 3 and 5 end after stop 2.
			if (MainmenuScript.Currentlvl == 3 || MainmenuScript.Currentlvl == 5) {
				EndParking [MainmenuScript.Currentlvl - 1].SetActive (true);
			}

			// Reveals stop 3 at index Currentlvl - 4; index 1, which belongs to level 5, is
			// skipped because that level goes to the end instead.
			if(MainmenuScript.Currentlvl == 4) {
				ParkingS3 [MainmenuScript.Currentlvl - 4].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 6) {
				ParkingS3 [2].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 7) {
				ParkingS3 [3].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 8) {
				ParkingS3 [4].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 9) {
				ParkingS3 [5].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 10) {
				ParkingS3 [6].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 11) {
				ParkingS3 [7].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 12) {
				ParkingS3 [8].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 13) {
				ParkingS3 [9].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 14) {
				ParkingS3 [10].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 15) {
				ParkingS3 [11].SetActive (true);
			}			
		}

		if(col.gameObject.tag == "Parking3"){
			
			print ("Parking 3 Passenger.");
			isPassenger3Walking = true;
			Parking3Passengers [MainmenuScript.Currentlvl - 4].SetActive (true);			
			Parking3Passengers [MainmenuScript.Currentlvl - 4].GetComponent<Animation>().Play("maleWalk");
			Parking3Passengers [MainmenuScript.Currentlvl - 4].GetComponent<BoxCollider> ().enabled= true;
			Camera.SetActive (true);

			// These levels end after stop 3; levels 11 to 15 go on to stop 4 instead.
			if (MainmenuScript.Currentlvl == 4 || MainmenuScript.Currentlvl == 6 || MainmenuScript.Currentlvl == 7 || MainmenuScript.Currentlvl == 8 || MainmenuScript.Currentlvl == 9 
				|| MainmenuScript.Currentlvl == 10) {
				EndParking [MainmenuScript.Currentlvl - 1].SetActive (true);
			}
			// Reveals stop 4 at index Currentlvl - 11, so level 11 maps to 0 and level 15 maps to
			// 4.
			if(MainmenuScript.Currentlvl == 11) {
				ParkingS4 [0].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 12) {
				ParkingS4 [1].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 13) {
				ParkingS4 [2].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 14) {
				ParkingS4 [3].SetActive (true);
			}
			if(MainmenuScript.Currentlvl == 15) {
				ParkingS4 [4].SetActive (true);
			}
		}

		if(col.gameObject.tag == "Parking4"){
			
			print ("Parking 4 Passenger.");
			isPassenger4Walking = true;
			Parking4Passengers [MainmenuScript.Currentlvl - 11].SetActive (true);			
			Parking4Passengers [MainmenuScript.Currentlvl - 11].GetComponent<Animation>().Play("maleWalk");
			Parking4Passengers [MainmenuScript.Currentlvl - 11].GetComponent<BoxCollider> ().enabled = true;
			Camera.SetActive (true);

			// Every level with a fourth stop ends after it.
			if (MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12 || MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14 || MainmenuScript.Currentlvl == 15) {
				EndParking [MainmenuScript.Currentlvl - 1].SetActive (true);
			}
		}

		if(col.gameObject.tag == "EndParking"){

			// isAtEndParking is never cleared, so the passengers keep walking and the car stays
			// kinematic for the rest of the scene.
			isAtEndParking = true;

			Camera.SetActive (true);

			// Keeps the highest level reached. For example, if 6 is stored and level 2 is
			// finished, 6 stays; if level 8 is finished, 8 is stored. When the key is missing,
			// GetInt returns 0, so the first finish always writes.
			if (PlayerPrefs.GetInt ("lvl") <= MainmenuScript.Currentlvl) {
				PlayerPrefs.SetInt ("lvl", MainmenuScript.Currentlvl);
			}

			Limopassengers[0].SetActive (true);			
			// Plays the default clip, while the other passengers play maleWalk by name.
			Limopassengers[0].GetComponent<Animation>().Play();			
			Limopassengers[0].transform.LookAt(TargetObjects[MainmenuScript.Currentlvl - 1].transform);

			// Car Passengers
			if (MainmenuScript.Currentlvl == 3 || MainmenuScript.Currentlvl == 4 || MainmenuScript.Currentlvl == 5 || MainmenuScript.Currentlvl == 6 || MainmenuScript.Currentlvl == 7 
				|| MainmenuScript.Currentlvl == 8 || MainmenuScript.Currentlvl == 9 || MainmenuScript.Currentlvl == 10 || MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12
				|| MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14 || MainmenuScript.Currentlvl == 15) {
				// Each extra passenger is shown and turned toward the same target that Update
				// moves it to.
				Limopassengers[1].SetActive (true);			
				Limopassengers[1].GetComponent<Animation>().Play("maleWalk");
				Limopassengers[1].transform.LookAt(TargetObjects[MainmenuScript.Currentlvl - 1].transform);
				Camera.SetActive (true);
			}

			if (MainmenuScript.Currentlvl == 4 || MainmenuScript.Currentlvl == 6 || MainmenuScript.Currentlvl == 7 || MainmenuScript.Currentlvl == 8 || MainmenuScript.Currentlvl == 9 
				|| MainmenuScript.Currentlvl == 10 || MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12 || MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14
				|| MainmenuScript.Currentlvl == 15) {
				
				Limopassengers[2].SetActive (true);				
				Limopassengers[2].GetComponent<Animation>().Play("maleWalk");
				Limopassengers[2].transform.LookAt(TargetObjects[MainmenuScript.Currentlvl - 1].transform);
				Camera.SetActive (true);
			}

			if (MainmenuScript.Currentlvl == 11 || MainmenuScript.Currentlvl == 12 || MainmenuScript.Currentlvl == 13 || MainmenuScript.Currentlvl == 14 || MainmenuScript.Currentlvl == 15) {
				
				Limopassengers[3].SetActive (true);				
				Limopassengers[3].GetComponent<Animation>().Play("maleWalk");
				Limopassengers[3].transform.LookAt(TargetObjects[MainmenuScript.Currentlvl - 1].transform);
				Camera.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Each branch ends one passenger's walk when that passenger touches the car. It hides the
	/// passenger and disables its stop's BoxCollider, so a disabled stop cannot raise further
	/// trigger or collision events.
	/// </summary>
	public void OnCollisionEnter(Collision con){
		if (con.gameObject.tag == "Civil") {
			print ("Parking 1 Passenger Sit.");
			isPassenger1Walking = false;
			Civil [MainmenuScript.Currentlvl - 1].SetActive (false);
			ParkingS1 [MainmenuScript.Currentlvl - 1].GetComponent<BoxCollider> ().enabled = false;
			Camera.SetActive (false);
		}

		// The index offsets match those in OnTriggerEnter: 3 for the second stop, 4 for the third
		// and 11 for the fourth.
		if (con.gameObject.tag == "Civil2") {
			print ("Parking 2 Passenger Sit.");
			isPassenger2Walking = false;
			Parking2Passengers[MainmenuScript.Currentlvl - 3].SetActive(false);
			ParkingS2 [MainmenuScript.Currentlvl - 3].GetComponent<BoxCollider> ().enabled = false;
			Camera.SetActive (false);
		}

		if (con.gameObject.tag == "Civil3") {
			print ("Parking 3 Passenger Sit.");
			isPassenger3Walking = false;
			Parking3Passengers[MainmenuScript.Currentlvl - 4].SetActive(false);
			ParkingS3 [MainmenuScript.Currentlvl - 4].GetComponent<BoxCollider> ().enabled = false;
			Camera.SetActive (false);
		}

		if (con.gameObject.tag == "Civil4") {
			print ("Parking 4 Passenger Sit.");
			isPassenger4Walking = false;
			Parking4Passengers [MainmenuScript.Currentlvl - 11].SetActive (false);
			ParkingS4 [MainmenuScript.Currentlvl - 11].GetComponent<BoxCollider> ().enabled = false;
			Camera.SetActive (false);
		}
	}
}
