/*
 * Binds this slider to the saved sound level. Start loads m_sound_level into the slider and
 * applies it to AudioManager, and each later change updates both;
 * Between_Scene_Values.m_saved_data must be set before Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Controller : MonoBehaviour
{
    private Slider m_slider;

    // Use this for initialization
    void Start ()
    {
        m_slider = GetComponent<Slider>();
        m_slider.value = Between_Scene_Values.m_saved_data.m_sound_level;

        AudioManager.instance.Set_Sound_Volume(m_slider.value);

        // The listener ignores the value it is passed and re-reads the slider inside
        // ValueChangeCheck.
        m_slider.onValueChanged.AddListener((value) =>
        {
            ValueChangeCheck();
        });
    }
	
    public void ValueChangeCheck()
    {
        AudioManager.instance.Set_Sound_Volume(m_slider.value);
        Between_Scene_Values.m_saved_data.m_sound_level = m_slider.value;
    }
}
