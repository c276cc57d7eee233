using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Blink : MonoBehaviour
{
    public GameObject alert;
    public bool waiting;
    // Start is called before the first frame update
    void Start()
    {
        waiting = false;
    }

    // Update is called once per frame
    void Update()
    {

        if (!waiting)
        {
            waiting = true;
            // waiting is not cleared in this class, so Wait starts once.
            StartCoroutine(Wait());
        }
    }

    IEnumerator Wait()
    {
        // The prefab reference is replaced by the clone, so Destroy removes the clone.
        alert = Instantiate(alert, transform.position, Quaternion.identity);
        yield return new WaitForSeconds(1.0f);
        // After one second this object's own BoxCollider2D is switched off.
        GetComponent<BoxCollider2D>().enabled = false;
        Destroy(alert);
    }
}
