/*
 * Drives the player: horizontal motion and facing run in FixedUpdate, while jump, ground detection
 * and attack input run in Update. A downward raycast against stuffToHit sets isGrounded, which
 * gates jumping. Because JumpInput runs before GroundChecker, a jump uses the grounded state found
 * in the previous frame. Attacks drive a separate arm Animator and play the first clip in soundFX.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float movementSpeed;
    public float jumpForce;
    public float raycastDist;

    public Rigidbody2D playersRB;

    public bool isGrounded;
    public LayerMask stuffToHit;

    public Animator playerAnim;
    public Animator Armanim;

    private AudioSource playerAudio;
    public AudioClip[] soundFX;
    


    // Start is called before the first frame update
    void Start()
    {
       playersRB = GetComponent<Rigidbody2D>();
       playerAnim = GetComponentInChildren<Animator>();
       playerAudio = GetComponent<AudioSource>();
       
    }

    // Update is called once per frame
    void Update()
    {
        JumpInput();
        GroundChecker();
        Attack();
    }

    void FixedUpdate()
    {
        MovementInput();
    }

    void GroundChecker()
    {
        Debug.DrawRay(transform.position, -Vector3.up * raycastDist, Color.green);

        // The ray starts at the object's position and is raycastDist long; any collider on the
        // stuffToHit layers within that span counts as ground.
        if (Physics2D.Raycast(transform.position, -Vector2.up, raycastDist, stuffToHit).collider)
        {
            isGrounded = true;
            Debug.Log("Hit Something");
            
        }
        else
        {
            isGrounded = false;
          
        }
        
    }

    void Attack()
    {
        if(Input.GetMouseButton(0)){
            Armanim.SetBool("IsAttacking", true);
            // GetMouseButtonDown is true only on the frame of the press, so holding the button
            // keeps IsAttacking set but fires one swing and one sound.
            if(Input.GetMouseButtonDown(0)){
                Armanim.SetTrigger("Attacking");
                playerAudio.PlayOneShot(soundFX[0]);
            }
        } else {
            Armanim.SetBool("IsAttacking", false);
        }
    }

    void MovementInput()
    {
        // GetAxis returns -1 to 1, so with movementSpeed 5 a full left press gives -5, and
        // Time.deltaTime inside FixedUpdate returns the fixed step.
        float getHorizontal = Input.GetAxis("Horizontal") * movementSpeed;
        Vector3 Movement = new Vector3(getHorizontal, 0f, 0f) * Time.deltaTime;
        transform.position += Movement;

        // For Animation
        playerAnim.SetBool("IsMoving", !(getHorizontal == 0));

        // For Direction
        if (getHorizontal < 0)
        {
            // A 180-degree turn about Y mirrors the sprite to face left; zero input keeps the last
            // facing.
            transform.eulerAngles = new Vector3(0, 180, 0);
         
        }
        else if (getHorizontal > 0)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
        }
    }

    void JumpInput()
    {
        if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
        {
            playerAnim.SetTrigger("Jump");
            // The upward push is added to whatever vertical velocity the body already has.
            playersRB.AddForce(new Vector2(0f, jumpForce));
        }
    }
}
