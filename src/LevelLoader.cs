/*
 * Shows a loading screen and loads a scene by build index in the background, moving a slider with
 * the load progress; it can also reload the current scene or quit the app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    public GameObject loadingscreen;
    public Slider slider;
    // Use this for initialization
    void Start()
    {
    }

    public void LoadLevelPlay(int scene)
    {   
        Debug.Log("here");
        StartCoroutine(LoadAsynchronously(scene));
    }

    IEnumerator LoadAsynchronously(int scene)
    {
        loadingscreen.SetActive(true);
        Debug.Log("here load");
        AsyncOperation operation = SceneManager.LoadSceneAsync(scene);
        while (!operation.isDone)
        {
            // LoadSceneAsync reports at most 0.9 until the scene activates, so progress is divided
            // by 0.9; a reported 0.45 shows as a half-full slider.
            float progress = Mathf.Clamp01(operation.progress / 0.9f);
            Debug.Log(progress);
            slider.value = progress;
            yield return null;
        }   
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void ReloadLevel()
    {
        Debug.Log("here");
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }
}
