/*
 * Manages a stack of menu prefabs instantiated as children of this object, keyed by MenuStates.
 * Loading a menu plays the leaving animation on the top menu, waits 0.9 seconds, then instantiates
 * and pushes the first menu whose state matches. Going back either maps the current state to
 * another request, leaves the scene from the result screen, or pops the top menu and after the
 * same wait rebuilds the one now on top. A load sets the current state at once, so back presses
 * during the wait already act on the new state.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuManager : SingeltonBase<MenuManager> {

    /// <summary>
    /// Serializable so entries can be filled in the Inspector; intentiatedMenu holds the live
    /// instance and is overwritten on each load of that entry.
    /// </summary>
    [System.Serializable]
    public class Menu
    {
        public string name;
        public MenuStates state;
        public GameObject menuPrefab;

        public GameObject intentiatedMenu;
    }

    public enum MenuStates
    {
        MAINMENU,
        LEVELSELECTION,
        SHOP,
        BEGIN,
        GAMEPLAY,
        RESULT,
        PAUSE,
        RATEUS,
        LEVELUP,
        ENERGYREFILL,
        QUIT,
        LOADING,
        KILLSHOT,
        DUMMY,
        GUNSHOP1,
        GUNSHOP2,
        GUNSHOP3,
        SHOP2,
        SHOP3,
        OUTOFCURRENCY,
        WEAPONUPGRADE,
    }

    /// <summary>
    /// Searched in order by state, so with duplicate states only the first entry is ever used.
    /// </summary>
    public Menu[] menus;
    /// <summary>
    /// Created in Start, so LoadMenu and OnBack must not run before Start.
    /// </summary>
    Stack<Menu> menuStack;

    MenuStates currentState;

    public GameObject headshot;
    public GameObject energyAnimation;

    // Use this for initialization
    void Start()
    {
        Constants.resetMultiplayerStats();
        menuStack = new Stack<Menu>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadMenu(MenuStates state)
    {
        // The first menu has no predecessor to animate out, and LOADING, KILLSHOT and DUMMY
        // screens are replaced without a leaving animation.
        if (menuStack.Count >= 1)
        {
            if (currentState != MenuStates.LOADING && currentState != MenuStates.KILLSHOT && currentState != MenuStates.DUMMY)
            {
                try
                {
                    DestoryWithAnimation destroyAnimation = menuStack.Peek().intentiatedMenu.GetComponent<DestoryWithAnimation>();
                    if (destroyAnimation != null)
                    {
                        destroyAnimation.PlayAnimation();
                    }

                }
                catch(Exception e)
                {
                    // A failure reaching the old menu's instance is only logged, so the new menu
                    // still loads.
                    Debug.Log(e.ToString());
                }

            }
        }

        currentState = state;

        // Forward loads never pop, so the old menu stays on the stack for OnBack to return to.
        StartCoroutine(LoadMenuActions(state));
    }

    IEnumerator LoadMenuActions(MenuStates state)
    {
        // The wait gives the leaving animation time to play before the new menu appears.
        yield return new WaitForSeconds(0.9f);

        // Assigned again after the wait, so with overlapping loads the coroutine that finishes
        // last decides the state.
        currentState = state;

        // A state with no matching entry instantiates and pushes nothing.
        foreach (var menu in menus)
        {
            if (menu.state == state)
            {
                // Loading the same state twice pushes the same Menu object twice, and it then
                // references only the latest instance.
                menu.intentiatedMenu = Instantiate(menu.menuPrefab, Vector3.zero, Quaternion.identity);
                // Passing false keeps the prefab's local layout under this object instead of its
                // world position.
                menu.intentiatedMenu.transform.SetParent(this.gameObject.transform, false);
                menuStack.Push(menu);
                break;
            }
        }
    }

    public void OnBack()
    {
        // Per state: MAINMENU asks to quit, BEGIN, LOADING, KILLSHOT and DUMMY ignore back,
        // GAMEPLAY pauses, LEVELUP and RATEUS return to RESULT, RESULT leaves the scene, and any
        // other state pops one menu.
        if (currentState == MenuStates.MAINMENU)
        {
            LoadMenu(MenuStates.QUIT);
        }
        else if (currentState == MenuStates.BEGIN || currentState == MenuStates.LOADING
            || currentState == MenuStates.KILLSHOT || currentState == MenuStates.DUMMY)
            return;
        else if (currentState == MenuStates.GAMEPLAY)
        {
            LoadMenu(MenuStates.PAUSE);
        }
        else if (currentState == MenuStates.LEVELUP || currentState == MenuStates.RATEUS)
        {
            MenuManager.Instance.LoadMenu(MenuStates.RESULT);
        }
        else if (currentState == MenuStates.RESULT)
        {
            // Handeling Backs on result page based on selected gamemode!
            // need ad here bydefault so that it would work for all gamemode
            AdManager.ShowAdmonInterstitial();

            // Example: a Missions level numbered 2 with the third gameplay tutorial not yet seen
            // targets "Level" plus Constants.Selected_Level; any other case targets "Menu".
            if (LevelInfoManager.Instance.SelectedLevelType == LevelInfoManager.LevelType.Missions  && LevelInfoManager.Instance.SelectedSniperLevel <= 3
                && Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial3() == false)
            {
                SwitchScreenScript.Target = "Level" + Constants.Selected_Level.ToString();
            }
            else
            {
                SwitchScreenScript.Target = "Menu";
            }
            SceneManager.LoadScene("LoadingScene");

            // SceneManager.LoadScene finishes on a later frame, so these resets still run.
            Constants.MissionSuccess = false;
            if (SoundManager.GetInstance() != null)
            {
                SoundManager.GetInstance().StopAllSounds();
            }
        }
        else
        {
            if (currentState == MenuStates.PAUSE)
            {
                // Leaving the pause menu restores normal time before it is popped.
                Time.timeScale = 1;
                Methods.isPausedVar = false;
            }

            // Needs a non-empty stack and a DestoryWithAnimation component on the top menu's
            // instance.
            menuStack.Pop().intentiatedMenu.GetComponent<DestoryWithAnimation>().PlayAnimation();

            StartCoroutine(OnBackActions());
        }
    }

    IEnumerator OnBackActions()
    {
        yield return new WaitForSeconds(0.9f);

        // Needs a menu left under the popped one; it is not pushed again because it never left the
        // stack, it only gets a fresh instance.
        currentState = menuStack.Peek().state;

        foreach (var menu in menus)
        {
            if (menu.state == currentState)
            {
                menu.intentiatedMenu = Instantiate(menu.menuPrefab, Vector3.zero, Quaternion.identity);
                menu.intentiatedMenu.transform.SetParent(this.gameObject.transform, false);
                break;
            }
        }
    }


    public MenuStates GetCurrentMenuState()
    {
        return currentState;
    }

    /// <summary>
    /// Empties the stack and destroys every child whose name differs from the headshot prefab's;
    /// does nothing while the stack is empty.
    /// </summary>
    public void ClearMenuStack()
    {
        if(menuStack != null && menuStack.Count >= 1)
        {
            menuStack.Clear();

            foreach (Transform item in this.gameObject.transform)
            {
                if(!item.name.Equals(headshot.name))
                    Destroy(item.gameObject);
            }
        }
    }


    public void AnimateHeadShot()
    {
        GameObject headShot = Instantiate(headshot, Vector3.zero, Quaternion.identity);
        headShot.transform.SetParent(this.transform, false);
        headShot.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// With enough energy for the current level, disables the button, plays the energy animation on
    /// it and spends the cost (10 energy and cost 2 leave 8), returning true; otherwise opens the
    /// refill menu and returns false.
    /// </summary>
    public bool DeductEnergyWithAnimation(Transform buttonTransform)
    {
        if(UIPrefrences.Energy >= LevelInfoManager.Instance.GetCurrentLevelInfo().energyToConsume)
        {
            buttonTransform.GetComponent<Button>().interactable = false; // Disabling button!
            GameObject energyAnim = Instantiate(energyAnimation, buttonTransform.position, Quaternion.identity);
            energyAnim.transform.SetParent(buttonTransform, false);
            energyAnim.transform.localPosition = Vector3.zero;

            UIPrefrences.Energy -= LevelInfoManager.Instance.GetCurrentLevelInfo().energyToConsume;
            return true;
        }
        else
        {
            MenuManager.Instance.LoadMenu(MenuManager.MenuStates.ENERGYREFILL);
            return false;
        }
    }

}
