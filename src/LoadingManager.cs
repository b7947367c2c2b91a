/*
 * Loads the scene named LevelName in the background and shows its progress on a slider and a text.
 * Start launches the loading coroutine, then Update mirrors the progress each frame and allows the
 * scene to activate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour
{
    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;
    private AsyncOperation asyncOper;
    public GameObject Music;

    float num;

    private void Awake()
    {
        Destroy(Music);
    }
    // Use this for initialization
    void Start()
    {

        startLoading();
    }

    public void startLoading()
    {
        StartCoroutine(load());
    }

    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        // While activation is held back, progress stops at 0.9 until allowSceneActivation becomes
        // true.
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;

    }

    private void AlmostReady()
    {
        loadingText.text = "Almost Ready";
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    // Update is called once per frame
    void Update()
    {
        // asyncOper is assigned in the coroutine's first step, which runs inside Start before any
        // Update.
        loadingSlider.value = asyncOper.progress;

        if(asyncOper.progress > 0.8f)
        {
            AlmostReady();
        }

        ActivateScene();
    }
}
