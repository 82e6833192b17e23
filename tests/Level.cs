using UnityEngine;
using Xunit;

// The engine state is static, so the tests run one at a time, each in a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Level
{
	protected Level() => Engine.NewScene();

	// Runs frames at 60 a second.
	protected static void Run(float seconds)
	{
		for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	}

	protected static PlayerScript Player()
	{
		var player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<CharacterController>();
		var head = new GameObject("Camera");
		head.transform.parent = player.transform;
		head.AddComponent<Camera>();
		return player.AddComponent<PlayerScript>();
	}

	protected static GameObject Box(float z)
	{
		var box = new GameObject("Box");
		box.transform.position = new Vector3(0, 0, z);
		box.transform.localScale = new Vector3(2, 2, 2);
		box.AddComponent<BoxCollider>();
		box.AddComponent<Renderer>();
		return box;
	}
}
