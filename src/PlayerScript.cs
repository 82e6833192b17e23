using UnityEngine;

public class PlayerScript : MonoBehaviour
{
    public bool can_move = true;
    public bool can_look = true;

    [Header("Movement")]
    public float speed = 4.0f;
    public float gravity = 9.81f;
    public float jumpStrength = 5.0f;


    [Header("Looking")]
    public float sensitivity = 2.0f; // mouse sensitivity
    public float maxVerticalLookAngle = 80.0f; // limit for looking up and down

    [Header("Size Changing")]
    public bool canChangeSize = true;               // Toggle allowing size changes.
    public float sizeMultiplier = 0.5f;             // Size multiplier when toggled.
    public float sizeSmoothing = 45.0f;             // Smoothing factor for size change.
    public bool size_toggled = false;               // Toggle between original and new size.

    // VARIABLES STORED FOR FUNCTIONALITY REASONS:
    private float ORIGINAL_SIZE;                    // Original size.
    private float size_fraction;                    // Ratio of size change.
    private float fallingSpeed = 0.0f;
    private float rotationY = 0.0f;
    private CharacterController controller;
    private Camera cam;

    void Start()
    {
        // Initialize necessary components and variables
        controller = GetComponent<CharacterController>();
        cam = GetComponentInChildren<Camera>();
        // Only the y scale is stored, so size ratios assume the player is scaled uniformly.
        ORIGINAL_SIZE = transform.localScale.y;
    }

    void Awake()
    {
        // Initialize mouse cursor settings and size fraction
        Cursor.lockState = CursorLockMode.Locked;
        // Awake runs before Start, so movement uses full size until the first resize.
        size_fraction = 1.0f;
    }

    void Update()
    {
        UpdateSize();   // all the code related to changing size
        if (can_move) Move();         // all the code related to movement
        if (can_look) RotateCamera(); // all the code related to the camera
    }

    private void UpdateSize() // code related to changing size
    {
        // Check if size change is allowed and the "Fire1" button is pressed
        if (canChangeSize && Input.GetButtonDown("Fire1"))
        {
            size_toggled = !size_toggled; // Toggle the size state
        }
        // Calculate the desired target size
        float target_size = size_toggled ? ORIGINAL_SIZE * sizeMultiplier : ORIGINAL_SIZE;

        // Smoothly interpolate the size change
        float current_size = transform.localScale.y;
        // Lerp eventually lands exactly on the target, which is what stops the rescaling each
        // frame.
        if(current_size == target_size){     // exit early if fully changed
            return;
        }

        // Lerp clamps its factor to 1. At 60 fps, 45 × 0.0167 ≈ 0.75, so three quarters of the gap
        // closes per frame, and any frame of 1/45 s or longer snaps to the target.
        float result_size = Mathf.Lerp(current_size, target_size, sizeSmoothing * Time.deltaTime);

        // Apply the size change to the player's transform
        transform.localScale *= result_size / current_size;

        // Update the size fraction for movement calculations
        size_fraction = transform.localScale.y / ORIGINAL_SIZE;
    }

    void Move() // Movement Logic
    {
        // movement logic
        float hori = Input.GetAxis("Horizontal");
        float vert = Input.GetAxis("Vertical");
        // Vertical input goes in x and horizontal in z because x is later applied along forward
        // and z along right.
        Vector3 movement = new Vector3(vert, 0, hori);

        // Clamping the length stops diagonal input from moving faster than straight input.
        if (movement.magnitude > 1.0f) {
            movement.Normalize();
        }

        // At half size (0.5), walking speed drops from 4 to 2 units per second.
        movement *= speed * Time.deltaTime * size_fraction;     // apply the movement speed, scaled by player size

        // y-axis logic (gravity and jumping)
        if (!controller.isGrounded)
        {
            // Gravity is scaled by size so a small player falls proportionally slower.
            fallingSpeed -= gravity * Time.deltaTime * size_fraction;
        }
        else
        {
            // A small constant downward speed keeps isGrounded true on the next Move.
            fallingSpeed = -1.0f; // keep the player pressed onto the ground
        }

        // if the player presses the jump button and is on the ground, apply the jump
            if (Input.GetButtonDown("Jump") && controller.isGrounded)
                fallingSpeed += jumpStrength * Mathf.Sqrt(size_fraction); // square root so the jump height scales with the player size

        // finally put the horizontal movement and the vertical speed together
        Vector3 move = (transform.forward * movement.x) + (transform.right * movement.z) + (transform.up * (fallingSpeed * Time.deltaTime));
        // The controller handles collisions; the transform is never moved directly.
        controller.Move(move);
    }

    void RotateCamera() // camera rotation
    {
        float mouseX = Input.GetAxis("Mouse X");
        float mouseY = Input.GetAxis("Mouse Y");

        // Yaw turns the whole body so that forward and right follow the view.
        transform.Rotate(0, mouseX * sensitivity, 0);

        // Pitch is applied only to the camera, clamped to ±maxVerticalLookAngle.
        rotationY -= mouseY * sensitivity;
        rotationY = Mathf.Clamp(rotationY, -maxVerticalLookAngle, maxVerticalLookAngle);
        cam.transform.localEulerAngles = new Vector3(rotationY, 0, 0);
    }
    public void SetCanChangeSize(bool state){
        canChangeSize = state;
    }
}
