/*
 * Loads scenes asynchronously, shows the progress in a slider and as percentage text, and records
 * the chosen step in state. Start exposes the instance through the static m_changerSence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class changeSence : MonoBehaviour
{
    public enum SenceNumber { Default, OneStep, TwoStep, ThreeStep, FourStep, fiveStep }
    public SenceNumber state;
    public static changeSence m_changerSence;
    public GameObject ProgressPanel;
    public Slider progressSlider;
    public Text progressText;
    

    public void loadlevel(int sceneIndex)
    {
        StartCoroutine(loadAsync(sceneIndex));
    }

    IEnumerator loadAsync(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);

        while (!operation.isDone)
        {
            // Dividing by 0.95 stretches the reported progress: 0.475 shows 50%, and anything from
            // 0.95 up clamps to 100%.
            float progress = Mathf.Clamp01(operation.progress / 0.95f);

            progressSlider.value = progress;
            progressText.text = (progress * 100f).ToString("f0") + "%";
            // Yielding null refreshes the slider and text once per frame until the load is done.
            yield return null;
        }
    }
    // Use this for initialization
    void Start()
    {
        m_changerSence = this;
    }

    /// <summary>
    /// Each sceneX method loads build index 1 and differs only in the step it stores in state.
    /// </summary>
    public void sceneOne()
    {
        StartCoroutine(loadAsync(1));
        state = SenceNumber.OneStep;
    }

    public void sceneTwo()
    {
        StartCoroutine(loadAsync(1));
        state = SenceNumber.TwoStep;
    }

    public void sceneThree()
    {
        StartCoroutine(loadAsync(1));
        state = SenceNumber.ThreeStep;
    }

    public void sceneFour()
    {
        StartCoroutine(loadAsync(1));
        state = SenceNumber.FourStep;
    }

    public void sceneFive()
    {
        StartCoroutine(loadAsync(1));
        state = SenceNumber.fiveStep;
    }

}
