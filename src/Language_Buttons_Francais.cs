/*
 * Checkbox for French, the mirror of the English one. Start checks it only when French is saved;
 * pressing it checks this box, unchecks the English one, stores French and has Language_Main_Menu
 * rewrite its texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Buttons_Francais : MonoBehaviour
{
    public Sprite m_unchecked_box;
    public Sprite m_checked_box;

    public Image m_buttons_english_image;

    public Language_Main_Menu m_Language_Main_Menu;
    void Start()
    {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
            GetComponent<Image>().sprite = m_checked_box;
        }
        else {
            GetComponent<Image>().sprite = m_unchecked_box;
        }
    }

    public void Switch_Language_to_French()
    {
        GetComponent<Image>().sprite = m_checked_box;
        m_buttons_english_image.sprite = m_unchecked_box;
        Between_Scene_Values.m_saved_data.m_language = Between_Scene_Values.s_Language_French;
        m_Language_Main_Menu.updateLanguage();
    }
}
