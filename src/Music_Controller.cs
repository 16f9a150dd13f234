/*
 * Ties a UI slider to the music volume: the slider starts from the saved music level, the
 * AudioManager gets one fifth of the slider value, and each later change updates both the volume
 * and the saved level.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music_Controller : MonoBehaviour
{

    private Slider m_slider;

    // Start is called before the first frame update
    private void Start()
    {
        m_slider = GetComponent<Slider>();

        // The value is set before the listener is added, so this assignment does not trigger
        // ValueChangeCheck.
        m_slider.value = Between_Scene_Values.m_saved_data.m_music_level;
        AudioManager.instance.Set_Music_Volume(m_slider.value * 0.2f);

        // The lambda ignores its argument, and ValueChangeCheck rereads m_slider.value.
        m_slider.onValueChanged.AddListener((float v) => {
            ValueChangeCheck();
        });
    }

    public void ValueChangeCheck() {
        AudioManager.instance.Set_Music_Volume(m_slider.value * 0.2f);
        Between_Scene_Values.m_saved_data.m_music_level = m_slider.value;
    }
}
