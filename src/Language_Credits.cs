/*
 * Fills the six credit Text fields once on Start, with the French strings when French is the saved
 * language and the English strings for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Language_Credits : MonoBehaviour
{
    // English or French
    public Text m_developped_by;
    public Text m_models;
    public Text m_font;
    public Text m_effects;
    public Text m_music;
    public Text m_sounds;

    // French
    [TextArea(3, 10)]
    public string m_developped_by_francais;
    /// <summary>
    /// TextArea applies only to the field directly after it, so this string and the other French
    /// ones use single-line inspector boxes.
    /// </summary>
    public string m_models_francais;
    public string m_font_francais;
    public string m_effects_francais;
    public string m_music_francais;
    public string m_sounds_francais;

    // English
    [TextArea(3, 10)]
    public string m_developped_by_english;
    public string m_models_english;
    public string m_font_english;
    public string m_effects_english;
    public string m_music_english;
    public string m_sounds_english;

    void Start() {
        // The language is read only here, so switching it later does not update the credits until
        // this component starts again.
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
            m_developped_by.text = m_developped_by_francais;
            m_models.text = m_models_francais;
            m_font.text = m_font_francais;
            m_effects.text = m_effects_francais;
            m_music.text = m_music_francais;
            m_sounds.text = m_sounds_francais;
        }
        else {
            m_developped_by.text = m_developped_by_english;
            m_models.text = m_models_english;
            m_font.text = m_font_english;
            m_effects.text = m_effects_english;
            m_music.text = m_music_english;
            m_sounds.text = m_sounds_english;
        }
    }
}
