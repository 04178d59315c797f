/*
 * Ends the level when this object hits one tagged Civil, Civil2, Civil3 or Civil4 by hiding the
 * gameplay panel, showing the level-fail panel and nearly freezing game time.
 */
using UnityEngine;

public class CivilCollisionScript : MonoBehaviour {
    public GameObject Gameplaypanel;
    public GameObject lvlfailpanel;
   // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Civil")
        {
           
            Gameplaypanel.SetActive(false);
            lvlfailpanel.SetActive(true);
            // A tiny positive scale, not zero, so time still creeps forward; each tag below
            // repeats these same three steps.
            Time.timeScale= 0.00001f;

        }
        if (col.gameObject.tag == "Civil2")
        {
            Gameplaypanel.SetActive(false);
            lvlfailpanel.SetActive(true);
            Time.timeScale = 0.00001f;
        }
        if (col.gameObject.tag == "Civil3")
        {
            Gameplaypanel.SetActive(false);
            lvlfailpanel.SetActive(true);
            Time.timeScale = 0.00001f;
        }
        if (col.gameObject.tag == "Civil4")
        {
            Gameplaypanel.SetActive(false);
            lvlfailpanel.SetActive(true);
            Time.timeScale = 0.00001f;
        }
    }
}
