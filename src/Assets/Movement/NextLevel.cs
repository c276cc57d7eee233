/*
 * Hides the win screen and loads the scene named Level2 when NextLevelGame is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
    public GameObject WinScreen;

    public void NextLevelGame()
    {
        Debug.Log("NEXTLEVEL");
        WinScreen.SetActive(false);
        SceneManager.LoadScene("Level2");
    }
}
