/*
 * Shows a loading screen. It marks the current scene as loading, unloads unused assets and begins
 * loading the static Target scene asynchronously. One coroutine copies load progress into the bar
 * every 0.1 seconds until loading finishes. Another cycles the loading text's dots each second,
 * with no end.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SwitchScreenScript : MonoBehaviour
{
    
    public static string Target = "Menu";
    public TextMesh loading;
    public Image loadingBar;
    AsyncOperation asynch;

    void Start()
    {
        Constants.Current_Scene = Constants.Android_Scene.LOADING;
        Resources.UnloadUnusedAssets();
        asynch = Application.LoadLevelAsync(Target);
        StartCoroutine(fillLoadingBar());
        StartCoroutine(LoadingAnim());
    }

    IEnumerator LoadingAnim()
    {
        while (true)
        {
            loading.text = "Loading.";
            yield return new WaitForSeconds(1f);
            loading.text = "Loading..";
            yield return new WaitForSeconds(1f);
            loading.text = "Loading...";
            yield return new WaitForSeconds(1f);

        }
    }
       
    IEnumerator fillLoadingBar()
    {
        while (!asynch.isDone)
        {
            if (loadingBar)
            {
                loadingBar.fillAmount = asynch.progress;
            }
            yield return new WaitForSeconds(.1f);
        }
    }
    
}
