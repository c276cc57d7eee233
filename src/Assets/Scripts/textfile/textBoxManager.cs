/*
 * Shows one line of a text asset at a time and advances through a fixed story as the player
 * reaches patients and parts. Each step is a flag: when its condition holds, it moves currentLine
 * forward by one and arms the next flag. This forces the order meet Grandma, cut the cadaver,
 * return to Grandma, meet Brainlet, find the brain, return to Brainlet. The box hides once
 * currentLine passes endAtLine.
 */
using UnityEngine;
using UnityEngine.UI;

public class textBoxManager : MonoBehaviour
{
    //public UI text containers
    public GameObject textBox;
    public Text theText;
    public TextAsset textfile;
    public string[] textLine;

    public int currentLine;

    public int endAtLine;

    private string currentTag;

    private bool meetGrandma;
    private bool bringHeart;
    private bool cutCadaver;
    private bool meetBrainlet;
    private bool findBrain;

    private bool bringBrain;



    // Start is called before the first frame update
    void Start()
    {

        meetGrandma = true;
        cutCadaver = false;
        meetBrainlet = false;
        findBrain = false;
        bringBrain = false;


        if (textfile != null)
        {
            // Splitting on the newline character alone leaves any carriage return from Windows
            // line endings at the end of each line.
            textLine = (textfile.text.Split('\n'));
        }

        if (endAtLine == 0)
        {
            // An endAtLine of zero means run to the last line; a file split into 7 lines gives 6.
            endAtLine = textLine.Length - 1;
        }

    }

    // Update is called once per frame
    void Update()
    {
        // The tag is read once per frame and is null when nothing is overlapped, so the checks
        // below never touch a missing item.
        currentTag = goodyBag.currentItem != null ? goodyBag.currentItem.tag : null;

        if (currentTag == "Grandma" && meetGrandma)
        {
            currentLine += 1;
            meetGrandma = false;
            cutCadaver = true;
        }
        if (!LimbFallOff.alive && cutCadaver)
        {
            currentLine += 1;
            cutCadaver = false;
            bringHeart = true;
        }
        // The steps are checked in order within one Update, so when later conditions already hold,
        // several lines pass in one frame; for example, meeting Grandma after the cadaver is cut
        // advances three lines.
        if (currentTag == "Grandma" && bringHeart)
        {
            currentLine += 1;
            bringHeart = false;
            meetBrainlet = true;
        }
        if (currentTag == "Brainlet" && meetBrainlet)
        {
            currentLine += 1;
            meetBrainlet = false;
            findBrain = true;
        }
        if (currentTag == "Brain" && findBrain)
        {
            currentLine += 1;
            findBrain = false;
            bringBrain = true;
        }
        if (currentTag == "Brainlet" && bringBrain)
        {
            currentLine += 1;
            bringBrain = false;
        }

        // The bounds check keeps the index inside the array; past the end, the last text shown
        // stays on screen.
        if (currentLine < textLine.Length)
        {
            theText.text = textLine[currentLine];
        }

        if (currentLine > endAtLine)
        {
            textBox.SetActive(false);
        }


    }

}
