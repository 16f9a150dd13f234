/*
 * Tints a button's child label light gray when pressed and restores its starting color when the
 * pointer leaves; releasing without leaving keeps the tint.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Color_Button_While_Clicked : MonoBehaviour, IPointerDownHandler, IPointerExitHandler
{
    Color m_clicked_color;
    Color m_normal_color;
    Text m_text;

	// Use this for initialization
	void Start ()
    {
        m_text = GetComponentInChildren<Text>();

        m_clicked_color = new Color(0.784f, 0.784f, 0.784f);
        m_normal_color = m_text.color;

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        m_text.color = m_clicked_color;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        m_text.color = m_normal_color;
    }

    
}
