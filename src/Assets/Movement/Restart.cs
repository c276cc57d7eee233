/*
 * Loads the scene named by the level field when RestartGame runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public string level;
    public void RestartGame()
    {
        Debug.Log("RESTART");
        SceneManager.LoadScene(level);

    }
}
