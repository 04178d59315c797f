/*
 * Keeps a list of brake-zone transforms and, in the scene view, draws each as a translucent red
 * box the size of its BoxCollider.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour {

	/// <summary>
	/// The brake zones in route. Recorded.
	/// </summary>
	public List<Transform> brakeZones = new List<Transform>();

	/// <summary>
	/// Draw Gizmos.
	/// </summary>
	void OnDrawGizmos(){

		for (int i = 0; i < brakeZones.Count; i++) {

			// The matrix makes each cube follow the zone's position, rotation and scale.
			Gizmos.matrix = brakeZones [i].transform.localToWorldMatrix;
			Gizmos.color = new Color (1.0f, 0.0f, 0.0f, 0.25F); 
			Vector3 size = brakeZones [i].GetComponent<BoxCollider> ().size;
			Gizmos.DrawCube (Vector3.zero, size);

		}

	}

}
