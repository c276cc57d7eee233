/*
 * Heals three patients by spending collected parts. Pressing R while currentItem is the patient
 * and the bag holds enough parts deducts those parts, marks the patient done, and swaps that
 * patient's alert for its completion object. When all three are done the static pass flag is set,
 * and when playerUI's timer reaches zero fail is set; playerUI reads both flags to show its
 * panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class lvl1manager : MonoBehaviour
{

    public static string requiredItem;

    private bool patient1;
    private bool patient2;
    private bool patient3;

    public static bool pass;
    public static bool fail;

    public GameObject alert;
    public GameObject complete;

    public GameObject alert2;
    public GameObject complete2;

    public GameObject alert3;
    public GameObject complete3;



    void Start()
    {
        requiredItem = "heart";

        patient1 = false;
        patient2 = false;
        patient3 = false;

        pass = false;
        fail = false;

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown stays true for the whole frame, but currentItem carries a single tag, so one
        // press heals at most one patient.
        if (goodyBag.heart > 0 && Input.GetKeyDown(KeyCode.R) && goodyBag.currentItem != null && goodyBag.currentItem.tag == "Grandma" )
        {
            goodyBag.heart--;
            patient1 = true;
            Debug.Log("GRANDMA HEALED");
            complete.SetActive(true);
            alert.SetActive(false);
        }
        if(goodyBag.brain > 0 && Input.GetKeyDown(KeyCode.R) && goodyBag.currentItem != null && goodyBag.currentItem.tag == "Brainlet")
        {
            goodyBag.brain--;
            patient2 = true;
            Debug.Log("BRAINLET HEALED");
            complete2.SetActive(true);
            alert2.SetActive(false);
        }

        // The NoLegs patient needs at least four legs and uses all four; for example, 5 legs leave
        // 1.
        if (goodyBag.leg >= 4 && Input.GetKeyDown(KeyCode.R) && goodyBag.currentItem != null && goodyBag.currentItem.tag == "NoLegs")
        {
            goodyBag.leg--;
            goodyBag.leg--;
            goodyBag.leg--;
            goodyBag.leg--;


            patient3 = true;
            Debug.Log("No Leg HEALED");
            complete3.SetActive(true);
            alert3.SetActive(false);


        }

        // pass is set again on every frame in which all three patients are healed, so it becomes
        // true again after playerUI clears it.
        if(patient2 && patient1 && patient3)
        {
            pass = true;
        }

        if(pass == true)
        {
            Debug.Log("LEVEL COMPLETE!!!");
        }
        if (playerUI.timer == 0)
        {
            fail = true;
        }


    }

}
