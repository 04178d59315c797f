using UnityEngine;
using UnityEngine.UI;

public class ButtonScript : MonoBehaviour {
	 
	public GameObject lvlfail;
	public Button Restart;

	// Use this for initialization
	void Start () {
		// Restart only becomes clickable when the fail panel's image is exactly opaque black.
		if(lvlfail.GetComponent<Image>().color == new Color32(0,0,0,255))
		{
			Restart.interactable=true;
	    }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
