/*
 * Gives a menu button pressed-text feedback and a width that depends on the language. The text
 * turns white on pointer down and returns to its starting colour on exit or release. Entering
 * again while still held restores the white, so dragging off the button and back shows the press
 * again.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Main_Menu_Buttons : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler, IPointerEnterHandler {
    Color m_clicked_color;
    Color m_normal_color;
    public Text m_text;
    public float m_English_Width;
    public float m_French_Width;
    bool m_button_down;
    // Start is called before the first frame update
    void Start () {
        m_button_down = false;
        m_clicked_color = new Color (1, 1, 1);
        // Captures the editor-set text colour as the one to restore.
        m_normal_color = m_text.color;
        Set_Buttons_Sizes ();
    }

    /// <summary>
    /// Only the x of sizeDelta changes. French picks m_French_Width and every other language picks
    /// m_English_Width.
    /// </summary>
    public void Set_Buttons_Sizes()
    {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            Vector2 temp_vec = this.GetComponent<RectTransform>().sizeDelta;
            temp_vec.x = m_French_Width;
            this.GetComponent<RectTransform>().sizeDelta = temp_vec;
        }
        else
        {
            Vector2 temp_vec = this.GetComponent<RectTransform>().sizeDelta;
            temp_vec.x = m_English_Width;
            this.GetComponent<RectTransform>().sizeDelta = temp_vec;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_button_down = true;
        m_text.color = m_clicked_color;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (m_button_down)
        {
            m_text.color = m_clicked_color;
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_text.color = m_normal_color;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_button_down = false;
        m_text.color = m_normal_color;
    }
}
