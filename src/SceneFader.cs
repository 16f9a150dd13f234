/*
 * Fades a full-screen black image in when a scene starts and out before leaving it, then loads the
 * next scene asynchronously while a "Loading" label cycles its dots. Start picks a one-second or
 * 0.4-second fade-in from Between_Scene_Values.m_first_try. Load_Scene and Load_Main_Menu stop
 * running coroutines, fade out over half a second, save data and then start LoadLevel.
 * Restart_Level instead fades out over 0.1 s and hands over to GameManager.Stop_Game. The static
 * m_fading flag is raised by those three entry points and cleared when any fade finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SceneFader : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can read it without a reference to this fader; the load and restart
    /// methods set it true and the end of each fade sets it false.
    /// </summary>
    public static bool m_fading;
    public Image m_image;

    public AnimationCurve m_curve;

    GameManager m_Game_Manager_script;
    public Text m_loading_text;
    private string[] m_loading_string;
    private int m_index;
    private float m_time_between_loading_x;


    private void Start()
    {
        m_fading = false;
        m_Game_Manager_script = FindObjectOfType<GameManager>(); // Ne doit pas être dans le constructeur, parce qu'il se peut que je n'aye pas accès à l'objet aussitôt qu'on crée le SceneFader

        // Puts this fader's canvas above the other canvases so the black image covers the whole UI
        // during a fade.
        this.GetComponentInChildren<Canvas>().sortingOrder = 9999;

        if (Between_Scene_Values.m_first_try == true)
            StartCoroutine(Fade_In());
        else
            StartCoroutine(Quick_Fade_In());

        // The dots not yet shown are kept inside a transparent color tag, so the label keeps the
        // same width at every step.
        m_loading_string = new string[4];
        m_loading_string[0] = "Loading<color=#00000000>...</color>";
        m_loading_string[1] = "Loading.<color=#00000000>..</color>";
        m_loading_string[2] = "Loading..<color=#00000000>.</color>";
        m_loading_string[3] = "Loading...<color=#00000000></color>";
        // Flash increments before it displays, so starting at 2 makes its first shown string index
        // 3, the one with all three dots.
        m_index = 2;

        m_loading_text.text = m_loading_string[m_index];
        m_loading_text.gameObject.SetActive(false);
        m_time_between_loading_x = 0.3f;
    }
    
    public void Load_Main_Menu()
    {
        m_fading = true;
        // Stopping coroutines first keeps a fade-in that is still running from writing the image
        // alpha at the same time as the fade-out.
        StopAllCoroutines();
        StartCoroutine(Fade_Out(1));
    }

    public void Load_Scene(int p_scene)
    {
        m_fading = true;
        StopAllCoroutines();
        StartCoroutine(Fade_Out(p_scene));
    }

    public void Restart_Level()
    {
        m_fading = true;
        StopAllCoroutines();
        StartCoroutine(Quick_Fade_Out());
    }

    // FADE IN

    IEnumerator Fade_In()
    {
        // The timer counts down from 1 to 0 and the curve is sampled at timer / time_to_fade, so
        // the alpha follows the curve from t = 1 back to t = 0; unscaled time keeps the fade
        // running even when Time.timeScale is 0.
        float time_to_fade = 1.0f;
        float timer = time_to_fade;
        
        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            float alpha = m_curve.Evaluate(timer / time_to_fade);
            m_image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            // Yielding 0 waits one frame before the next alpha step.
            yield return 0;
        }
        m_fading = false;
    }
    IEnumerator Quick_Fade_In()
    {
        float time_to_fade = 0.4f;
        float timer = time_to_fade;

        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            float alpha = m_curve.Evaluate(timer / time_to_fade);
            m_image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            yield return 0;
        }
        m_fading = false;
    }

    // FADE OUT

    IEnumerator Fade_Out(int p_scene)
    {
        float time_to_fade = 0.5f;
        float timer = time_to_fade;

        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            // This mirrors the fade-in. With timer at 0.25 of 0.5, t = 0.5 and alpha = 1 -
            // curve(0.5), so the image grows more opaque as t falls toward 0.
            float alpha = 1.0f - m_curve.Evaluate(timer / time_to_fade);
            m_image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            yield return 0;
        }

        m_fading = false;

        // The time scale is restored before saving and loading, because the fades themselves
        // ignore it and the next scene would otherwise inherit whatever value was set. The current
        // saved data is written, or, if there is none, the stored data is loaded and written back.
        Time.timeScale = 1.0f;
        // SAUVEGARDE AU Load_Scene
        if (Between_Scene_Values.m_saved_data != null)
            Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
        else
            Save_Load_Manager.Save_Data(Save_Load_Manager.Load_Data());
        
        // LoadLevel runs as its own coroutine, so it keeps going after this fade coroutine ends.
        StartCoroutine(LoadLevel(p_scene));
    }

    IEnumerator Quick_Fade_Out()
    {
        float time_to_fade = 0.1f;
        float timer = time_to_fade;

        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            float alpha = 1.0f - m_curve.Evaluate(timer / time_to_fade);
            m_image.color = new Color(0.0f, 0.0f, 0.0f, alpha);
            yield return 0;
        }

        m_fading = false;

        // Restarting loads no scene here: the image stays opaque and GameManager.Stop_Game takes
        // over.
        m_Game_Manager_script.Stop_Game();
    }

    /// <summary>
    /// Public entry point for the 0.4-second fade-in. Unlike the load methods, it does not stop
    /// other coroutines first.
    /// </summary>
    public void QuickFadeIn()
    {
        StartCoroutine(Quick_Fade_In());
    }

    IEnumerator LoadLevel(int p_scene)
    {
        // The load starts at once, and the label is shown and animated only until the operation
        // reports isDone.
        var operation = SceneManager.LoadSceneAsync(p_scene);

        m_loading_text.gameObject.SetActive(true);
        // Flash loops forever. It ends only when coroutines are stopped or this object goes away
        // with the old scene.
        StartCoroutine(Flash());

        while (!operation.isDone)
        {
            yield return null;
        }
        m_loading_text.gameObject.SetActive(false);
    }

    IEnumerator Flash()
    {
        while (true)
        {
            // Cycles the index through 0, 1, 2, 3, 0 and so on, so the label moves from zero to
            // three dots every 0.3 s.
            m_index++;
            if (m_index >= 4)
                m_index = 0;
            m_loading_text.text = m_loading_string[m_index];

            yield return new WaitForSeconds(m_time_between_loading_x);
        }
    }
}
