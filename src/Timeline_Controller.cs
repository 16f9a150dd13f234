/*
 * Loads a scene when the assigned PlayableDirector stops. It loads scene 0 if the credits were
 * opened from the main menu and scene 1 otherwise. If the back-button flag is set, that stop is
 * used up by clearing the flag and no scene loads. The handler is subscribed only between OnEnable
 * and OnDisable.
 */
using UnityEngine;
using UnityEngine.Playables;

public class Timeline_Controller : MonoBehaviour
{
    public PlayableDirector director;
    public SceneFader m_scene_Fader;
    public bool m_back_button_pressed = false;

    void OnEnable()
    {
        director.stopped += OnPlayableDirectorStopped;
    }

    void OnPlayableDirectorStopped(PlayableDirector aDirector)
    {
        // Ignores stop events from any other director.
        if (director == aDirector)
        {
            if(m_back_button_pressed)
            {
                m_back_button_pressed = false;
                return;
            }
            if (Between_Scene_Values.m_credits_clicked_from_main_menu)
            {
                // The flag is cleared before loading so it affects only one playback.
                Between_Scene_Values.m_credits_clicked_from_main_menu = false;
                m_scene_Fader.Load_Scene(0);
            }
            else
            {
                m_scene_Fader.Load_Scene(1);
            }
        }
    }

    void OnDisable()
    {
        director.stopped -= OnPlayableDirectorStopped;
    }
}
