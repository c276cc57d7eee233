/*
 * Counts the static timer down from startTime and displays it. Once lvl1manager raises pass or
 * fail, it hides the inventory and shows the win or fail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerUI : MonoBehaviour
{
    public RectTransform gameOverPanel;
    public TextAlignment textGameOver;
    public RectTransform gameFailPanel;
    public TextAlignment textGameFail;

    public GameObject inventory;


    public static float timer;
    public float startTime;
    [SerializeField] private Text timerText;




    void Start()
    {
        timer = startTime;



    }

    // Update is called once per frame
    void Update()
    {
        timer -= (1f * Time.deltaTime);
        timerText.text = "Life Expectancy: " + timer.ToString("0");

        // Holding the timer at exactly zero is what lets lvl1manager's playerUI.timer == 0 check
        // set fail.
        if (timer <= 0)
        {
            timer = 0;
        }

        if (lvl1manager.pass && !lvl1manager.fail)
        {
            // Clearing pass here stops the win branch from running again until lvl1manager sets it
            // once more.
            lvl1manager.pass = false;
            inventory.SetActive(false);
            Debug.Log("HERE");
            gameOverPanel.gameObject.SetActive(true);

        }
        if (lvl1manager.fail && !lvl1manager.pass)
        {
            inventory.SetActive(false);
            gameFailPanel.gameObject.SetActive(true);
        }


    }
}
