// Plays the engine's part for one small level: builds it as a scene would, then runs each line of
// input ("seconds, Axis=value, Button, ...") as frames at 60 a second.
using System;
using System.Globalization;
using UnityEngine;

// Invariant culture makes "0.5" parse and print with a dot on any machine, so decimals never
// collide with the comma between fields.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
void Say(string what) => Console.WriteLine($"{Time.time:0.00}s {what}");

var card = new GameObject("Title card");
card.AddComponent<Canvas>();
var title = card.AddComponent<UITitleCard>();
title.displayTime = 2;
title.onClose.AddListener(() => Say("title card closed"));

var player = new GameObject("Player") { tag = "Player" };
player.AddComponent<CharacterController>();
var script = player.AddComponent<PlayerScript>();
var cam = new GameObject("Camera").transform;
cam.parent = player.transform;
cam.gameObject.AddComponent<Camera>();

var pickup = new GameObject("Pickup").transform;
pickup.position = new Vector3(0, 1, 2);
pickup.gameObject.AddComponent<PickupRotate>();

// A trigger box 4 × 2 × 2 centred at (0, 0, z): Zone at z 4 spans z 3 to 5, No-grow zone at 8
// spans 7 to 9.
GameObject Box(string name, float z){
	var box = new GameObject(name);
	box.transform.position = new Vector3(0, 0, z);
	box.transform.localScale = new Vector3(4, 2, 2);
	box.AddComponent<BoxCollider>();
	return box;
}
var zone = Box("Zone", 4).AddComponent<ZoneTrigger>();
zone.triggerOnlyOnce = false;
zone.OnEnter.AddListener(() => Say("entered the zone"));
zone.OnExit.AddListener(() => Say("left the zone"));
Box("No-grow zone", 8).AddComponent<NoGrowZone>();

var rig = new GameObject("Viewer").transform;
rig.gameObject.AddComponent<CameraRotator>();
var pitch = new GameObject("Viewer pitch").transform;
pitch.parent = rig;
pitch.gameObject.AddComponent<CameraRotator>().axes = CameraRotator.Axis.MouseY;

// Input.Reset runs after every line, skipped ones too, so axes and held keys last only for that
// line's frames.
for (string line; (line = Console.ReadLine()) != null; Input.Reset()){
	try {
		var parts = line.Split(',', StringSplitOptions.TrimEntries);
		float seconds = float.Parse(parts[0]);
		foreach (var part in parts[1..]){
			var axis = part.Split('=');
			// A part with exactly one = is an axis; any other part is a button, down for the first
			// frame and held for the whole line.
			if (axis.Length == 2) Input.SetAxis(axis[0], float.Parse(axis[1]));
			else { Input.Press(part); Input.Hold(part); }
		}
		// Frame count is seconds × 60, rounded: 0.5 gives 30 frames, 0.01 gives 1.
		for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	} catch (FormatException) {
		// Unreadable seconds or axis values land here before any frame runs, and the state report
		// is skipped.
		Console.WriteLine($"can't read: {line}");
		continue;
	}
	var body = player.transform;
	Say($"player {body.position} yaw {body.localEulerAngles.y:0.0} pitch {cam.localEulerAngles.x:0.0} scale {body.localScale.y:0.00}"
		+ $" canChangeSize {script.canChangeSize} cursor {Cursor.lockState} | pickup y {pickup.position.y:0.00} spin {pickup.localEulerAngles.z:0.0}"
		+ $" | viewer yaw {rig.localEulerAngles.y:0.0} pitch {pitch.localEulerAngles.x:0.0}");
}
