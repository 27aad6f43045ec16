using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Move() needs a CharacterController, so Unity adds one if it is missing.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class FPS : MonoBehaviour
{
    public Camera playerCamera;
    public float walkingSpeed = 7.5f;
    public float runningSpeed = 11.5f;
    public float jumpSpeed = 8.0f;
    public float gravity = 20.0f;

    public float lookSpeed = 2.0f;
    public float lookXLimit = 45.0f;

    public AudioSource as1;
    public AudioSource as2;

    CharacterController characterController;
    Vector3 moveDirection = Vector3.zero;
    float rotationX = 0;

    [HideInInspector]
    public bool canMove;

    // Start is called before the first frame update
    void Start()
    {
        // Input stays off until the countdown coroutine enables it.
        canMove = false;
        StartCoroutine("star");
        characterController = GetComponent<CharacterController>();

        // Lock cursor
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }
    IEnumerator star()
    {
        // This 3-second wait matches the on-screen countdown, so the player can move and the timer
        // starts when "GO" appears.
        yield return new WaitForSeconds(3f);
        canMove = true;
        GameObject.Find("Timmah").GetComponent<TimerSkript>().StartTimer();
        as2.Play();
    }
    // Update is called once per frame
    void Update()
    {

        Vector3 forward = transform.TransformDirection(Vector3.forward);
        Vector3 right = transform.TransformDirection(Vector3.right);
        bool isRunning = Input.GetKey(KeyCode.LeftShift);
        // The axes give -1..1, so forward speed is at most 7.5 when walking and 11.5 with Left
        // Shift held.
        float curSpeedX = canMove ? (isRunning ? runningSpeed : walkingSpeed) * Input.GetAxis("Vertical") : 0;
        float curSpeedY = canMove ? (isRunning ? runningSpeed : walkingSpeed) * Input.GetAxis("Horizontal") : 0;
        float movementDirectionY = moveDirection.y;
        moveDirection = (forward * curSpeedX) + (right * curSpeedY);

        // The player jumps again on every grounded frame, so they hop constantly. The jump sound
        // restarts with each hop.
        if (canMove && characterController.isGrounded)
        {
            moveDirection.y = jumpSpeed;
            as1.Play();

        }
        else
        {
            // Keeping the previous vertical speed lets gravity keep building while the player is
            // in the air.
            moveDirection.y = movementDirectionY;
        }

        // Apply gravity. Gravity is multiplied by deltaTime twice (once here, and once below
        // when the moveDirection is multiplied by deltaTime). This is because gravity should be applied
        // as an acceleration (ms^-2)
        if (!characterController.isGrounded)
        {
            moveDirection.y -= gravity * Time.deltaTime;
        }

        // Move the controller
        characterController.Move(moveDirection * Time.deltaTime);

        // Player and Camera rotation
        if (canMove)
        {
            rotationX += -Input.GetAxis("Mouse Y") * lookSpeed;
            // Pitch is clamped to ±45° so the camera cannot flip over. Yaw turns the whole body
            // instead.
            rotationX = Mathf.Clamp(rotationX, -lookXLimit, lookXLimit);
            playerCamera.transform.localRotation = Quaternion.Euler(rotationX, 0, 0);
            transform.rotation *= Quaternion.Euler(0, Input.GetAxis("Mouse X") * lookSpeed, 0);
        }
    }
}
