/*
 * Shows the slider value as a whole number from 0 to 100 and picks one of four volume icons from
 * it. This happens once at Start, so the initial value appears before any change, and again on
 * every slider change.
 */
using UnityEngine;
using UnityEngine.UI;

public class Sound_Handle : MonoBehaviour
{
    private Slider m_slider;
    public Text m_volume_text;
    public Image m_active_image;
    public Sprite m_full_sound_image;
    public Sprite m_mute_sound_image;
    public Sprite m_small_sound_image;
    public Sprite m_medium_sound_image;

    // Use this for initialization
    void Start ()
    {
        m_slider = GetComponent<Slider>();
        m_slider.onValueChanged.AddListener((value) =>
        {
            ValueChangeCheck();
        });
        m_volume_text.text = Mathf.Round(m_slider.value * 100.0f).ToString();

        // Icon bands: exactly 0 gives mute, up to 0.33 small, above 0.33 up to 0.67 medium, and
        // above 0.67 full. For example, 0.5 shows "50" with the medium icon, while 0.004 shows "0"
        // but still the small icon.
        if (m_slider.value == 0)
            m_active_image.sprite = m_mute_sound_image;
        else if (m_slider.value <= 0.33f)
            m_active_image.sprite = m_small_sound_image;
        else if (m_slider.value <= 0.67f && m_slider.value > 0.33f)
            m_active_image.sprite = m_medium_sound_image;
        else
            m_active_image.sprite = m_full_sound_image;
    }

    public void ValueChangeCheck()
    {
        // Repeats the logic in Start, so any change to the text or the icon bands must be made in
        // both places.
        m_volume_text.text = Mathf.Round(m_slider.value * 100.0f).ToString();

        if (m_slider.value == 0)
            m_active_image.sprite = m_mute_sound_image;
        else if (m_slider.value <= 0.33f)
            m_active_image.sprite = m_small_sound_image;
        else if (m_slider.value <= 0.67f && m_slider.value > 0.33f)
            m_active_image.sprite = m_medium_sound_image;
        else
            m_active_image.sprite = m_full_sound_image;
    }
    
    void Update()
    {
    }
}
