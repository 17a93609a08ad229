/*
 * Types a description into a UI Text through the shared typer whenever the object is enabled, and
 * stops typing when it is disabled. TypeText stops the current typing, clears the field and types
 * a new string in its place.
 */
using UnityEngine;

using UnityEngine.UI;

public class Sniper3DTutorialDialog : MonoBehaviour
{
    public string DescriptionText;
    public int CharacterPerLine;

    public Text DescriptionTextMesh;

    void Start()
    {

    }


    void OnEnable()
    {

        // Nothing is typed when no Text is assigned.
        if (DescriptionTextMesh)
        {
            DescriptionTextMesh.text = string.Empty;
            Constants.TextTyper(this, DescriptionText, DescriptionTextMesh, .05f,.1f);
        }
    }

    public void TypeText(string description)
    {
        Constants.StopTextTyper(this);
        if (DescriptionTextMesh)
        {
            DescriptionTextMesh.text = string.Empty;
            Constants.TextTyper(this, description, DescriptionTextMesh, .05f, 0.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDisable()
    {
        Constants.StopTextTyper(this);
    }
}
