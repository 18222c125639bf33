/*
 * Splits the assigned text asset into lines at newline characters when the scene starts.
 */
using UnityEngine;

public class TextImporter : MonoBehaviour {

    public TextAsset Text;
    public string[] TextLines;

    void Start () {
        if (Text != null)
        {
            TextLines = Text.text.Split('\n');
        }
    }

}
