using UnityEngine;

public class WaterScript : MonoBehaviour {
	public GameObject gameplay;
	public GameObject lvlfail;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Only colliders tagged "Player" fail the level, hiding the gameplay panel and showing the
	/// fail panel.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			print ("The Player is going in the water.");
			gameplay.SetActive (false);
			lvlfail.SetActive (true);
		}
	}
}
