/*
 * Walks a first-time player through menu tutorial steps. Each step hides every step object with
 * DisableAll and enables one. Start begins at the play step only while the menu tutorial flag is
 * unset. The play and level-start steps pulse a button with a looping LeanTween scale. The
 * weapon-swipe step appears two seconds after it is requested and marks the store tutorial as
 * done.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DMenuTutorialManager : MonoBehaviour
{
    public Transform PlayButton;
    public Transform LevelStart;
    public Transform GunShop;
    public Transform WeaponSwipe;
    public Transform WeaponBuy;
    public Transform WeaponSelect;


    public Transform LevelButton;
    public Transform StartButton;
   
    void Start()
    {
        if (!Sniper3DTutorialPreferenceManager.GetHasBeenThroughMenuTutorial())
        {
            ForcePlayButton();
        }
    }

    void Update()
    {
    

    }

    public void ForcePlayButton()
    {
        DisableAll();
        PlayButton.gameObject.SetActive(true);
        // Scales to 1.3 times over half a second and back, looping until cancelled.
        LeanTween.scale(LevelButton.gameObject, Vector2.one * 1.3f, .5f).setLoopPingPong();

        Constants.EventTutorialString = "Welcome";
        Constants.LogGAEvent(Constants.EventTutorialString);
    }

    public void ForceLevelStart()
    {
        DisableAll();
        LevelStart.gameObject.SetActive(true);
        // The level button's pulse never ends on its own, so it is cancelled and its scale
        // restored before the start button begins pulsing.
        LeanTween.cancel(LevelButton.gameObject);
        LevelButton.localScale = Vector3.one; //Reset, because the start button gets scaled to match the logic
        LeanTween.scale(StartButton.gameObject, Vector2.one * 1.3f, .5f).setLoopPingPong();
    }

    
    public void ForceWeaponSwipe()
    {
        // Starting the coroutine by name needs this string to match the method name exactly.
        StartCoroutine("PlayDelayedAnimation");
    }
    IEnumerator PlayDelayedAnimation()
    {
        yield return new WaitForSeconds(2f);
        WeaponSwipe.gameObject.SetActive(true);

        Sniper3DTutorialPreferenceManager.SetHasBeenThroughStoreTutorial(true);
    }

    public void DisableAll()
    {
        PlayButton.gameObject.SetActive(false);
        LevelStart.gameObject.SetActive(false);
        GunShop.gameObject.SetActive(false);
        WeaponSwipe.gameObject.SetActive(false);
        WeaponBuy.gameObject.SetActive(false);
        WeaponSelect.gameObject.SetActive(false);
    }
}
