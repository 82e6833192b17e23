/*
 * Rotates the object from mouse input each frame, only on the axis chosen in axes: Mouse X adds
 * yaw, and Mouse Y sets a clamped pitch. The cursor is locked at start and released while Escape
 * is held.
 */
using UnityEngine;

public class CameraRotator : MonoBehaviour {
	public enum Axis {MouseX, MouseY};

	public float sensitivityX = 6.0f;
	public float sensitivityY = 6.0f;
	public float maxRot = 40.0f;
	public float minRot = -40.0f;
	private float MouseX;
	private float MouseY;
	private float rotationY = 0.0f;
	public Axis axes = Axis.MouseX;


	void Start(){

		Cursor.lockState = CursorLockMode.Locked;
	}

	void Update () {
		switch (axes){
				case Axis.MouseX:

					MouseX = Input.GetAxis("Mouse X") * sensitivityX;
					// The current pitch is kept so only yaw changes here.
					transform.localEulerAngles += new Vector3(0, MouseX, 0);
					break;
				case Axis.MouseY:

					MouseY = Input.GetAxis("Mouse Y");
					MouseY *= sensitivityY;
					rotationY -= MouseY;
					// Pitch accumulates across frames, so with limits -40 and 40 a running total
					// of -55 is held at -40.
					rotationY = Mathf.Clamp(rotationY, minRot, maxRot);
					transform.localEulerAngles = new Vector3(rotationY, transform.localEulerAngles.y, 0);
					break;
				default:
					break;
		}
		
		if (Input.GetKey("escape"))
		{
			Cursor.lockState = CursorLockMode.None;
		}

	}
}
