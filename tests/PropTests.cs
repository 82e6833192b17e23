/*
 * Checks a title card that shows then closes after its display time, a pickup that bobs and spins,
 * and a mouse rotator on each axis.
 */
using UnityEngine;
using Xunit;

public class PropTests : Level
{
	[Fact]
	public void TitleCardShowsThenClosesAfterDisplayTime()
	{
		var card = new GameObject("Title card");
		var canvas = card.AddComponent<Canvas>();
		canvas.enabled = false;
		var title = card.AddComponent<UITitleCard>();
		title.displayTime = 2;
		bool closed = false;
		title.onClose.AddListener(() => closed = true);
		Run(1.9f);
		Assert.True(canvas.enabled);
		Assert.False(closed);
		Run(0.2f);
		Assert.True(closed);
		// The card closed between 1.9 s and 2.1 s and was destroyed, so its object reads as false.
		Assert.False(card);
	}

	[Fact]
	public void PickupBobsAndSpins()
	{
		var pickup = new GameObject("Pickup");
		pickup.transform.position = new Vector3(1, 2, 3);
		pickup.AddComponent<PickupRotate>();
		Run(1);
		var position = pickup.transform.position;
		Assert.Equal(2 + 0.1f * Mathf.Sin(Time.time / 1.25f), position.y, 0.0001);
		Assert.Equal(1, position.x);
		// Bob is 0.1 × sin(t / 1.25) about the start height, and spin is 30° a second about z.
		Assert.Equal(30, pickup.transform.localEulerAngles.z, 0.001);
	}

	[Fact]
	public void CameraRotatorTurnsAlongItsAxis()
	{
		var yaw = new GameObject("Yaw").AddComponent<CameraRotator>();
		var pitch = new GameObject("Pitch").AddComponent<CameraRotator>();
		pitch.axes = CameraRotator.Axis.MouseY;
		pitch.transform.localEulerAngles = new Vector3(0, 30, 0);
		Cursor.lockState = CursorLockMode.None;
		Input.SetAxis("Mouse X", 2);
		Input.SetAxis("Mouse Y", 3);
		Run(1 / 60f);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.Equal(new Vector3(0, 12, 0), yaw.transform.localEulerAngles);
		// One frame gives 6° per unit: yaw +12 and pitch -18, which is later held within ±40;
		// pitch leaves the set yaw of 30 alone.
		Assert.Equal(new Vector3(-18, 30, 0), pitch.transform.localEulerAngles);
		Run(1);
		Assert.Equal(-40, pitch.transform.localEulerAngles.x);
		Input.SetAxis("Mouse Y", -3);
		Run(1);
		Assert.Equal(40, pitch.transform.localEulerAngles.x);
		Input.Hold("escape");
		Run(1 / 60f);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
	}
}
