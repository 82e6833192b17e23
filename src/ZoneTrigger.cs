/*
 * Raises OnEnter or OnExit when an object tagged Player enters or leaves this trigger box. The
 * renderer is hidden unless isVisible is set.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(BoxCollider))]
public class ZoneTrigger : MonoBehaviour
{
    public UnityEvent OnEnter;
    public UnityEvent OnExit;

    public bool triggerOnlyOnce = true;

    public bool isVisible = false;

    void Awake(){
        // disable renderer
        if (!isVisible){
            Renderer renderer = GetComponent<Renderer>();
            if (renderer){
            renderer.enabled = false;
            }
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        // If the colliding object is the player, invoke the OnEnter event
        if (other.CompareTag("Player"))
        {
            OnEnter.Invoke();

            // Deactivating the whole object after the first player entry keeps OnEnter from firing
            // again.
            if (triggerOnlyOnce)
                gameObject.SetActive(false);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            OnExit.Invoke();
        }
    }
}
