/*
 * Loads the scene named Level1 when Begin is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public void Begin()
    {
        SceneManager.LoadScene("Level1");
    }
}
