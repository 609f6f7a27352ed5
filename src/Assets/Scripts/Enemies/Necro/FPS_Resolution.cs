/*
 * Counts frames over half-second windows of real time. Whenever the last measured rate is under
 * 60, it shows the canvas with a low-performance message that clears after 4 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FPS_Resolution : MonoBehaviour
{
    const float fpsMeasurePeriod = 0.5f;
    private int m_FpsAccumulator;
    private float m_FpsNextPeriod;
    private int m_CurrentFps;
    const string display = "{0} FPS";
    private GUIText m_GuiText;
    private Text texto;
    private Canvas canva;

    void Start() {

        m_FpsNextPeriod = Time.realtimeSinceStartup + fpsMeasurePeriod;
        m_GuiText = GetComponent<GUIText>();
        texto = GetComponentInChildren<Text>();
        canva = GetComponent<Canvas>();


    }

    void Update()
    {
        // measure average frames per second
        m_FpsAccumulator++;
        if (Time.realtimeSinceStartup > m_FpsNextPeriod) {
            // Frames in the window are divided by the window length: 28 frames in 0.5 seconds
            // gives 56 FPS, which is below 60 and shows the warning.
            m_CurrentFps = (int)(m_FpsAccumulator / fpsMeasurePeriod);
            m_FpsAccumulator = 0;
            m_FpsNextPeriod += fpsMeasurePeriod;
        }
        // m_CurrentFps starts at 0, so this test holds until the first window closes.
        if (m_CurrentFps < 60)
        {
            canva.enabled = true;
            StartCoroutine(InfoFPS());
        }
    }


    IEnumerator InfoFPS()
    {
        texto.text = ("rendimiento bajo, se recomienda optimizar rendimiento");
        yield return new WaitForSeconds(4);
        texto.text = string.Empty;
        canva.enabled = false;
    }



}
