using UnityEngine;

public class Cameramove : MonoBehaviour {
    public Transform Target;
    public float rotationangle =0f;
// Use this for initialization
void Start () {

}

// Update is called once per frame
void Update () {

        // Rotates by rotationangle degrees every frame, so speed depends on frame rate.
        transform.RotateAround(Target.position, Vector3.up, rotationangle);
    }
}
