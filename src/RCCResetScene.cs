/*
 * Reloads the active scene by its build index when R is released.
 */
using UnityEngine;

public class RCCResetScene : MonoBehaviour {
	
	void Update () {

		if (Input.GetKeyUp (KeyCode.R))
			UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().buildIndex);

	}
}
