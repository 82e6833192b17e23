// A plain stand-in for the Unity engine, so the scripts in src/ build and run here: only the members
// they call. Rotation is kept as Euler angles, forward and right turn by yaw alone, and a child's
// position is its own. No rendering; physics is a floor at y = 0 and trigger boxes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 up => new(0, 1, 0);
	public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
	/// <summary>
	/// A zero vector becomes NaN here, whereas Unity's Normalize leaves a too-short vector as zero.
	/// </summary>
	public void Normalize() => this = this / magnitude;
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
	public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public static class Mathf {
	public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	public static float Sin(float f) => MathF.Sin(f);
	public static float Sqrt(float f) => MathF.Sqrt(f);
}

public static class Time {
	public static float time, deltaTime;
}

public enum CursorLockMode {None, Locked};

public static class Cursor {
	public static CursorLockMode lockState;
}

// Axes and keys are held as the caller sets them; a pressed button is down for the next frame only.
public static class Input {
	static Dictionary<string, float> axes = new();
	static HashSet<string> keys = new();
	internal static HashSet<string> down = new();
	public static void SetAxis(string name, float value) => axes[name] = value;
	public static void Press(string button) => down.Add(button);
	public static void Hold(string key) => keys.Add(key);
	public static void Reset() { axes.Clear(); keys.Clear(); down.Clear(); }
	public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	public static bool GetButtonDown(string button) => down.Contains(button);
	public static bool GetKey(string key) => keys.Contains(key);
}

public class Object {
	public string name;
	bool destroyed;
	/// <summary>
	/// Marks the object dead at once, so it reads as false straight away; Unity waits until after
	/// the current Update loop to destroy it.
	/// </summary>
	public static void Destroy(Object obj){
		obj.destroyed = true;
		if (obj is GameObject go) go.components.ForEach(c => c.destroyed = true);
	}
	public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> components = new();

	public GameObject(string name){
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	/// <summary>
	/// Children are not affected here because Live checks only each object's own flag, while Unity
	/// also stops every child in the hierarchy.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;

	// As the serializer does, a new component's UnityEvent fields are filled.
	public T AddComponent<T>() where T : Component, new(){
		var component = new T { gameObject = this };
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(Events.UnityEvent)) field.SetValue(component, new Events.UnityEvent());
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	public void SendMessage(string methodName, object value){
		foreach (var behaviour in components.OfType<MonoBehaviour>()) behaviour.Call(methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() where T : Component =>
		GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c);
	public bool CompareTag(string tag) => gameObject.tag == tag;
}

public class Transform : Component {
	public Vector3 position, localEulerAngles, localScale = new(1, 1, 1);
	internal List<Transform> children = new();
	/// <summary>
	/// Set-only: adds to the new parent's child list without leaving the old one; Unity's parent
	/// can also be read and moves the child between parents.
	/// </summary>
	public Transform parent { set => value.children.Add(this); }
	float yaw => localEulerAngles.y * MathF.PI / 180;
	public Vector3 forward => new(MathF.Sin(yaw), 0, MathF.Cos(yaw));
	public Vector3 right => new(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
	public Vector3 up => Vector3.up;
	public void Rotate(Vector3 eulers) => localEulerAngles += eulers;
	public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awake;
	public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));

	// The engine calls a script's messages by name, private ones too.
	internal void Call(string methodName, object value = null){
		var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(this, method.GetParameters().Length == 0 ? null : [value]);
	}
}

public class Renderer : Behaviour {}
public class Camera : Behaviour {}
public class Canvas : Behaviour {}
public class Collider : Component {}
public class BoxCollider : Collider {}

public class CharacterController : Collider {
	public bool isGrounded;

	public void Move(Vector3 motion){
		var position = transform.position + motion;
		isGrounded = position.y <= 0;
		if (isGrounded) position.y = 0;
		transform.position = position;
	}
}

public class HeaderAttribute(string header) : Attribute {}
public class RangeAttribute(float min, float max) : Attribute {}
public class RequireComponent(Type type) : Attribute {}

// The engine's frame loop over the loaded scene.
public static class Engine {
	internal static List<GameObject> objects = new();
	internal static List<(float time, MonoBehaviour behaviour, string methodName)> invokes = new();
	static HashSet<(BoxCollider, CharacterController)> inside = new();

	// Loads a new, empty scene and lets go of the held input.
	public static void NewScene(){
		objects.Clear();
		invokes.Clear();
		inside.Clear();
		Input.Reset();
	}

	public static void Frame(float deltaTime){
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		var fresh = Behaviours().Where(b => !b.awake).ToList();
		// Awake waits for the next frame and skips disabled scripts here; Unity calls it when the
		// component is added to an active object, enabled or not.
		foreach (var b in fresh) { b.awake = true; b.Call("Awake"); }
		foreach (var b in fresh) b.Call("Start");
		foreach (var b in Behaviours()) if (b && b.gameObject.activeSelf) b.Call("Update");
		foreach (var due in invokes.Where(i => i.time <= Time.time).ToList()){
			invokes.Remove(due);
			if (due.behaviour) due.behaviour.Call(due.methodName);
		}
		Triggers();
		objects.RemoveAll(o => !o);
		Input.down.Clear();
	}

	static List<Component> Live() => objects.Where(o => o && o.activeSelf).SelectMany(o => o.components).ToList();
	static List<MonoBehaviour> Behaviours() => Live().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

	// A controller going into or out of an active box sends the box's object a trigger message;
	// a box turned off sends none.
	static void Triggers(){
		var live = Live();
		inside.RemoveWhere(pair => !live.Contains(pair.Item1) || !live.Contains(pair.Item2));
		foreach (var controller in live.OfType<CharacterController>())
			foreach (var box in live.OfType<BoxCollider>()){
				Vector3 p = controller.transform.position, c = box.transform.position, s = box.transform.localScale;
				bool now = Within(p.x, c.x, s.x) && Within(p.y, c.y, s.y) && Within(p.z, c.z, s.z);
				if (now != inside.Contains((box, controller))) {
					if (now) inside.Add((box, controller)); else inside.Remove((box, controller));
					box.gameObject.SendMessage(now ? "OnTriggerEnter" : "OnTriggerExit", controller);
				}
			}
	}

	static bool Within(float p, float centre, float size) => Math.Abs(p - centre) <= size / 2;
}
