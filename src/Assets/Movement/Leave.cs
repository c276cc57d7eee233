/*
 * Exits the running application when LeaveNow is called.
 */
using UnityEngine;

public class Leave : MonoBehaviour
{
    public void LeaveNow()
    {
        Application.Quit();
    }
}
