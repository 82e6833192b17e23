using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class NoGrowZone : MonoBehaviour
{

    /// <summary>
    /// The zone is only a trigger volume and is never drawn.
    /// </summary>
    void Awake(){
        // disable renderer
        Renderer renderer = GetComponent<Renderer>();
        if (renderer){
            renderer.enabled = false;
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        // If the colliding object is the player, disable changing size for the player
        if (other.CompareTag("Player"))
        {
            // Anything tagged Player must carry a PlayerScript, or this throws.
            other.gameObject.GetComponent<PlayerScript>().canChangeSize = false;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // If the colliding object is the player, enable changing size for the player
        if (other.CompareTag("Player"))
        {
            // Leaving always re-enables resizing, even if the player is still inside another such
            // zone or the flag was off before entering.
            other.gameObject.GetComponent<PlayerScript>().canChangeSize = true;
        }
    }
}
