/*
 * Walks the player at 4 units a second through 2 × 2 × 2 trigger boxes: zones hide themselves
 * unless set visible, react only to the Player tag and switch resizing off only while the player
 * is inside.
 */
using UnityEngine;
using Xunit;

public class ZoneTests : Level
{
	readonly PlayerScript player;

	public ZoneTests() => player = Player();

	[Fact]
	public void NoGrowZoneStopsResizingWhileThePlayerIsInside()
	{
		var zone = Box(2);
		zone.AddComponent<NoGrowZone>();
		Input.SetAxis("Vertical", 1);
		Run(0.5f);
		Assert.False(zone.GetComponent<Renderer>().enabled);
		Assert.False(player.canChangeSize);
		Run(0.5f);
		// The box spans z 1 to 3, so the player is inside at 0.5 s (z 2) and out again by 1.0 s (z
		// 4).
		Assert.True(player.canChangeSize);
	}

	[Fact]
	public void ZoneTriggerFiresForThePlayer()
	{
		var once = Box(2).AddComponent<ZoneTrigger>();
		int entered = 0;
		once.OnEnter.AddListener(() => entered++);
		var other = new GameObject("Crate");
		other.AddComponent<CharacterController>().transform.position = new Vector3(0, 0, 2);
		Run(0.1f);
		Assert.Equal(0, entered);
		Assert.False(once.GetComponent<Renderer>().enabled);

		// A designer's zone that shows, fires every time and switches resizing off inside it.
		var zone = Box(4);
		zone.AddComponent<ZoneTrigger>();
		var trigger = zone.GetComponent<ZoneTrigger>();
		trigger.isVisible = true;
		trigger.triggerOnlyOnce = false;
		trigger.OnEnter.AddListener(() => player.SetCanChangeSize(false));
		trigger.OnExit.AddListener(() => player.SetCanChangeSize(true));

		Input.SetAxis("Vertical", 1);
		Run(0.5f);
		Assert.Equal(1, entered);
		// The once box fired and deactivated itself; the zone at 4 holds the player at z 4 and
		// lets go by z 6.
		Assert.False(once.gameObject.activeSelf);
		Run(0.5f);
		Assert.Equal(1, entered);
		Assert.False(player.canChangeSize);
		Assert.True(zone.GetComponent<Renderer>().enabled);
		Run(0.5f);
		Assert.True(player.canChangeSize);
	}
}
