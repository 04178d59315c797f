/*
 * Marks a brake zone whose only data is a target speed.
 */
using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/AI/Brake Zone")]
public class RCC_AIBrakeZone : MonoBehaviour {

	public float targetSpeed = 50f;

}
