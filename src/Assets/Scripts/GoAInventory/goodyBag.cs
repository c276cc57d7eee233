/*
 * Tracks collected body parts and the tagged object the player is currently overlapping. Trigger
 * callbacks store the overlapped object in the static currentItem. Pressing E counts a part by its
 * tag and destroys it, but skips the patient tags Grandma, Brainlet and NoLegs, which lvl1manager
 * and textBoxManager read from currentItem instead. Counts are static so that lvl1manager can
 * spend them, and the UI texts are rewritten from them every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class goodyBag : MonoBehaviour
{

    public static GameObject currentItem = null;
    public static int leg;
    public static int arm;
    public static int head;
    public static int body;
    public static int heart;
    public static int brain;

    public Text headCount;
    public Text legCount;
    public Text armCount;
    public Text bodyCount;
    public Text heartCount;
    public Text brainCount;

    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive scene loads, so resetting them here clears the bag whenever this
        // component starts again.
        leg = 0;
        arm = 0;
        head = 0;
        heart = 0;
        body = 0;
        brain = 0;



    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            //adds to the collected counts
            if (currentItem != null && currentItem.tag != "Grandma" && currentItem.tag != "Brainlet" && currentItem.tag != "NoLegs")
            {
                if (currentItem.tag == "Head") { head++; }
                if (currentItem.tag == "Heart") { heart++; }
                if (currentItem.tag == "Leg") { leg++; }
                if (currentItem.tag == "Arm") { arm++; }
                if (currentItem.tag == "Body") { body++; }
                if (currentItem.tag == "Brain") { brain++; }

                // Once the destroy takes effect, Unity's null check on currentItem returns true,
                // so further E presses count nothing until another item is overlapped.
                Destroy(currentItem);


            }
        }

        headCount.text = ("Head Count: " + head.ToString());
        legCount.text = ("Leg Count: " + leg.ToString());
        armCount.text = ("Arm Count: " + arm.ToString());
        bodyCount.text = ("Torso Count: " + body.ToString());
        heartCount.text = ("Heart Count: " + heart.ToString());
        brainCount.text = ("Brain Count: " + brain.ToString());



    }

    private void OnTriggerStay2D(Collider2D other)
    {
    // Stay callbacks repeat every physics step, so when two listed objects overlap, currentItem
    // holds whichever was reported last.
    if (other.tag == "Leg" || other.tag == "Head" || other.tag == "Body" || other.tag == "Arm" || other.tag == "Heart" || other.tag == "Grandma" || other.tag == "Brainlet" || other.tag == "Brain" || other.tag == "NoLegs")
    {

            Debug.Log(other.name);
            currentItem = other.gameObject;

        }
    }
    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Leg" || other.tag == "Head" || other.tag == "Body" || other.tag == "Arm" || other.tag == "Heart" || other.tag == "Grandma" || other.tag == "Brainlet" || other.tag == "Brain" || other.tag == "NoLegs")
        {

            Debug.Log(other.name);

            // Clearing only when the leaving object is the stored one keeps a still-overlapped
            // item selected when some other item exits.
            if (other.gameObject == currentItem)
            {
                currentItem = null;
            }

        }
    }
}
