/*
 * Checks the player script in the stub engine: walking along the body's yaw at a speed halved by
 * the small size, jumping only from the ground, mouse yaw and clamped camera pitch, eased size
 * toggling with Fire1, and flags that stop moving and looking.
 */
using UnityEngine;
using Xunit;

public class PlayerScriptTests : Level
{
	readonly PlayerScript player;
	readonly Transform body;

	public PlayerScriptTests()
	{
		player = Player();
		body = player.transform;
		// Unlocked first, so the later Locked assertion shows the script locks it.
		Cursor.lockState = CursorLockMode.None;
		Run(0.1f); // wakes and lands on the floor
	}

	void Walk(string axis, float seconds)
	{
		// Starts at the origin, so position is the distance walked; axes set before the call stay
		// held.
		body.position = new Vector3(0, 0, 0);
		Input.SetAxis(axis, 1);
		Run(seconds);
		Input.Reset();
	}

	[Fact]
	public void WalksAlongForwardAndRightBySpeedAndSize()
	{
		// At yaw 90 forward is (1, 0, 0) and right (0, 0, -1): 1 s forward at 4 a second gives x
		// 4, and 0.5 s right gives z -2.
		body.localEulerAngles = new Vector3(0, 90, 0);
		Walk("Vertical", 1);
		Assert.Equal(4, body.position.x, 0.01);
		Assert.Equal(0, body.position.z, 0.01);
		Walk("Horizontal", 0.5f);
		Assert.Equal(-2, body.position.z, 0.01);

		// Diagonal input is no faster than straight input.
		Input.SetAxis("Horizontal", 1);
		Walk("Vertical", 1);
		Assert.Equal(4, body.position.magnitude, 0.01);

		player.size_toggled = true;
		Run(0.5f);
		Walk("Vertical", 1);
		Assert.Equal(2, body.position.x, 0.01);
	}

	[Fact]
	public void JumpsFromTheGroundOnly()
	{
		var controller = player.GetComponent<CharacterController>();
		Assert.True(controller.isGrounded);
		Input.Press("Jump");
		Run(0.2f);
		Assert.True(body.position.y > 0.5f);

		// A second jump in mid-air would keep the player up well past 0.9 s.
		Input.Press("Jump");
		Run(0.7f);
		Assert.Equal(0, body.position.y);
		Assert.True(controller.isGrounded);
	}

	[Fact]
	public void MouseTurnsTheBodyAndPitchesTheCamera()
	{
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		var cam = player.GetComponentInChildren<Camera>().transform;
		Input.SetAxis("Mouse X", 3);
		Input.SetAxis("Mouse Y", 10);
		Run(1 / 60f);
		// Mouse X 3 turns the body 6° in one frame, and Mouse Y 10 pitches the camera -20°: 2° per
		// unit per frame, pitch inverted, held between -80 and 80.
		Assert.Equal(6, body.localEulerAngles.y);
		Assert.Equal(-20, cam.localEulerAngles.x);
		Run(1);
		Assert.Equal(-80, cam.localEulerAngles.x);
		Input.SetAxis("Mouse Y", -10);
		Run(1);
		Assert.Equal(80, cam.localEulerAngles.x);
	}

	[Fact]
	public void Fire1TogglesTheSizeSmoothlyWhileAllowed()
	{
		Input.Press("Fire1");
		Run(1 / 60f);
		Assert.InRange(body.localScale.y, 0.51f, 0.99f);
		Run(0.5f);
		Assert.Equal(0.5f, body.localScale.x, 0.001);
		Assert.Equal(0.5f, body.localScale.y, 0.001);

		Input.Press("Fire1");
		Run(0.5f);
		Assert.Equal(1, body.localScale.y, 0.001);

		player.canChangeSize = false;
		Input.Press("Fire1");
		Run(0.5f);
		Assert.Equal(1, body.localScale.y, 0.001);
	}

	[Fact]
	public void SwitchesStopMovingAndLooking()
	{
		player.can_move = player.can_look = false;
		Input.SetAxis("Vertical", 1);
		Input.SetAxis("Mouse X", 1);
		Input.SetAxis("Mouse Y", 1);
		Run(0.1f);
		var cam = player.GetComponentInChildren<Camera>().transform;
		Assert.Equal(default, body.position);
		Assert.Equal(default, body.localEulerAngles + cam.localEulerAngles);
		player.can_move = player.can_look = true;
		Run(0.1f);
		Assert.True(body.position.magnitude > 0.3f);
		// Six frames at 1 give yaw 12 and pitch -12, and 0.1 s forward covers 0.4.
		Assert.Equal(new Vector3(-12, 12, 0), body.localEulerAngles + cam.localEulerAngles);
	}
}
