/*
 * Freezes a gate when this object hits it: a collider tagged P1G1 makes Point1Gates[0] kinematic
 * and P1G2 makes Point1Gates[1] kinematic, so physics stops moving it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GateScript : MonoBehaviour {
    public List<GameObject> Point1Gates;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "P1G1")
        {
            Point1Gates[0].GetComponent<Rigidbody>().isKinematic=true;
        }
        if (col.gameObject.tag == "P1G2")
        {
            Point1Gates[1].GetComponent<Rigidbody>().isKinematic = true;
        }
    }
}
