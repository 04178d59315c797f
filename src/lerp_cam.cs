/*
 * Once the static isLerp flag is set, clears it and moves lerpCam from initialPos to target over
 * transitionDuration, then snaps it to startPos.
 */
using UnityEngine;
using System.Collections;

public class lerp_cam : MonoBehaviour {

	public Transform target;
	public Transform initialPos;
	public Camera lerpCam;
	public float transitionDuration = 3.5f;

	public Transform startPos;
	float t_ = 6f;
	public static bool isLerp;

	void Start () {
		isLerp = false;
	}
	
	void Update () 
	{
		
		if (isLerp) {

			isLerp = false;

			StartCoroutine (Transition ());
		} 
	
	}

	IEnumerator Transition ()
	{
		float t = 0.0f;
		while (t < 1.0f) {
			// At timeScale 1 and the default 3.5, t reaches 1 after about 3.5 seconds.
			t += Time.deltaTime * (Time.timeScale / transitionDuration);
			lerpCam.transform.position = Vector3.Lerp (initialPos.position, target.position, t);
			lerpCam.transform.rotation = Quaternion.Lerp (initialPos.rotation, target.rotation, t);
			yield return 0; 
		}

		lerpCam.transform.position = startPos.position;
		lerpCam.transform.rotation = startPos.rotation;

	}
}
