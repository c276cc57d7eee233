using UnityEngine;

public class Textimport : MonoBehaviour
{
    public TextAsset textfile;
    public string[] textLine;

    // Start is called before the first frame update
    void Start()
    {

        if (textfile != null)
        {
            // Lines from CRLF files keep a trailing '\r', and a final newline adds an empty last
            // entry.
            textLine = (textfile.text.Split('\n'));
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
