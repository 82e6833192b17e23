/*
 * Spins the object about its local z axis and bobs it up and down around its starting position
 * along a sine wave.
 */
using UnityEngine;

public class PickupRotate : MonoBehaviour {
    public float spinSpeed = 30.0f;
    public float bobheight = 0.1f;
    public float bobcycletime = 1.25f;
    Vector3 startPos;
    void Awake () {
        startPos = transform.position;
    }

    void Update () {
        transform.position = startPos + (Vector3.up * Mathf.Sin(Time.time / bobcycletime) * bobheight);
        transform.Rotate(new Vector3(0, 0, spinSpeed * Time.deltaTime));
    }
}
