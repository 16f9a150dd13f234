/*
 * Toggle button for the saved hint setting, where 0 means hints on and every other value means
 * off; the image sprite follows the current value on Start and after each click.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hints_Menu : MonoBehaviour
{
    public Sprite m_sprite_active_hints;
    public Sprite m_sprite_inactive_hints;

    void Start() {
        if (Between_Scene_Values.m_saved_data.m_hint_activated == 0) {
            GetComponent<Image>().sprite = m_sprite_active_hints;
            return;
        }

        GetComponent<Image>().sprite = m_sprite_inactive_hints;
    }

    public void Hints_Button_Clicked() {
        // Any non-zero value is reset to 0.
        if (Between_Scene_Values.m_saved_data.m_hint_activated == 0) {
            Between_Scene_Values.m_saved_data.m_hint_activated = 1;
            GetComponent<Image>().sprite = m_sprite_inactive_hints;
        }

        else {
            Between_Scene_Values.m_saved_data.m_hint_activated = 0;
            GetComponent<Image>().sprite = m_sprite_active_hints;
        }
    }
}
