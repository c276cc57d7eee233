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

    private bool text1;
    private bool text11;
    private bool text2;
    private bool text3;
    private bool text4;

    private bool text44;



    // Start is called before the first frame update
    void Start()
    {

        text1 = true;
        text2 = false;
        text3 = false;
        text4 = false;
        text44 = false;


        if (textfile != null)
        {
            textLine = (textfile.text.Split('\n'));
        }

        if (endAtLine == 0)
        {
            endAtLine = textLine.Length - 1;
        }

    }

    // Update is called once per frame
    void Update()
    {
        currentTag = goodyBag.currentItem != null ? goodyBag.currentItem.tag : null;

        if (currentTag == "Grandma" && text1)
        {
            currentLine += 1;
            text1 = false;
            text2 = true;
        }
        if (!LimbFallOff.alive && text2)
        {
            currentLine += 1;
            text2 = false;
            text11 = true;
        }
        if (currentTag == "Grandma" && text11)
        {
            currentLine += 1;
            text11 = false;
            text3 = true;
        }
        if (currentTag == "Brainlet" && text3)
        {
            currentLine += 1;
            text3 = false;
            text4 = true;
        }
        if (currentTag == "Brain" && text4)
        {
            currentLine += 1;
            text4 = false;
            text44 = true;
        }
        if (currentTag == "Brainlet" && text44)
        {
            currentLine += 1;
            text44 = false;
        }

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
