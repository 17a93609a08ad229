/*
 * Unity calls its empty Start and Update by name, so attaching it has no effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonsToDisable : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
    }
}
