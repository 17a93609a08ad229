/*
 * Pause menu handler whose resume button hands off to Methods.resumeGame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;  

public class PauseScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnResume()
    {
        Methods.resumeGame();
    }


    public void OnBack()
    {

    }

   
}
