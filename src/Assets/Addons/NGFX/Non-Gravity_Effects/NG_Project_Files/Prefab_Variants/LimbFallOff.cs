/*
 * Swaps a body from its living sprite to its dead sprite when it collides with an object tagged
 * Saw. It publishes the result through static flags that other scripts poll.
 */
using UnityEngine;

public class LimbFallOff : MonoBehaviour
{
    public SpriteRenderer bodyAlive; 
    public SpriteRenderer bodyDead;

    public static bool alive;
    public static bool colliding;

    public static float timer;
  
    // Start is called before the first frame update
    void Start()
    {
        alive = true;
        bodyAlive.enabled = true;
        bodyDead.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is cleared every frame, so after a hit it stays true only until this object's
        // next Update.
        colliding = false;
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Saw")
        {
            alive = false;
            // Turning kinematic off hands the body over to physics; OrganDrop waits for this
            // before showing the heart.
            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            bodyAlive.enabled = false;
            bodyDead.enabled = true;
            colliding = true;
        }
    }


}
