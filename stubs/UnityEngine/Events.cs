// A plain stand-in for the Unity engine's events: listeners added in code.
namespace UnityEngine.Events;

public delegate void UnityAction();

public class UnityEvent {
	event UnityAction listeners;
	public void AddListener(UnityAction call) => listeners += call;
	public void Invoke() => listeners?.Invoke();
}
