using UnityEngine;
using UnityEngine.Events;

public class UITitleCard : MonoBehaviour
{
    public UnityEvent onClose;

    /// <summary>
    /// The card stays up for 1 to 15 seconds.
    /// </summary>
    [Range(1, 15)]
    public float displayTime = 8;

    private Canvas canvas;
    private void Awake()
    {
        // show the ui
        canvas = GetComponent<Canvas>();
        canvas.enabled = true;

        // start the timer to hide it after some time
        Invoke("DisableCanvas", displayTime);
    }

    private void DisableCanvas()
    {
        // hide the title card
        onClose.Invoke();
        // Listeners run before the whole object is destroyed.
        Destroy(gameObject);
    }
}
