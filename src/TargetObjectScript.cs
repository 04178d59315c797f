/*
 * When a collider tagged Limopassenger enters this trigger, hides the four passenger objects and
 * the gameplay object and shows the level-complete object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TargetObjectScript : MonoBehaviour {

	public GameObject LvlComplete;
	public GameObject Gameplay;
	public GameObject Limopassenger1;
	public GameObject Limopassenger2, Limopassenger3, Limopassenger4;
	public bool isComplete;
	// Use this for initialization
	void Start () {
		isComplete = false;
	}

	// Update is called once per frame
	void Update () {

	}
	public void OnTriggerEnter(Collider col)
	{
		// Other colliders are ignored, and a repeated entry only repeats the same toggles.
		if (col.gameObject.tag == "Limopassenger") 
		{
			//Passengers Reach To Destination
			print ("Passengers Reach to Target.");
			Limopassenger1.SetActive(false);
			Limopassenger2.SetActive(false);
			Limopassenger3.SetActive(false);
			Limopassenger4.SetActive(false);
			Gameplay.SetActive(false);
			LvlComplete.SetActive(true);
		}

	}
}
