/*
 * A rate-us button that opens the platform store page and tints its label and five star images
 * while pressed. Pointer down turns them white and marks the button held; leaving restores the
 * normal colour, re-entering while held turns it white again, and release clears the held state.
 * Set_Buttons_Sizes picks the width for the saved language.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Rate_us : MonoBehaviour, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler, IPointerEnterHandler
{
    private Color m_clicked_color;
    /// <summary>
    /// Captured from the label in Start; the stars are reset to this same colour, not to their own.
    /// </summary>
    private Color m_normal_color;

    public Text m_text;
    public float m_English_Width;
    public float m_French_Width;
    private bool m_button_down;
    

    public Image m_star_1, m_star_2, m_star_3, m_star_4, m_star_5;
    

    /// <summary>
    /// Does nothing on platforms other than Android and iPhone.
    /// </summary>
    public void Open_Rate_us_page()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Open_Google_Play_Page();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Open_App_Store_Page();
        }
        
    }
    private void Open_Google_Play_Page()
    {
        Application.OpenURL("market://details?id=com.example.orbitgame");
    }
    private void Open_App_Store_Page()
    {
        Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID");
    }
    // Start is called before the first frame update
    void Start()
    {
        m_button_down = false;
        m_clicked_color = new Color(1.0f, 1.0f, 1.0f);
        m_normal_color = m_text.color;
    }
    //Because too long in french.
    public void Set_Buttons_Sizes()
    {
        // Only the width changes; the height in sizeDelta is kept.
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            Vector2 size = gameObject.GetComponent<RectTransform>().sizeDelta;
            size.x = m_French_Width;
            gameObject.GetComponent<RectTransform>().sizeDelta = size;
        }
        else
        {
            Vector2 size = gameObject.GetComponent<RectTransform>().sizeDelta;
            size.x = m_English_Width;
            gameObject.GetComponent<RectTransform>().sizeDelta = size;
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        m_button_down = true;
        m_text.color = m_clicked_color;

        m_star_1.color = m_clicked_color;
        m_star_2.color = m_clicked_color;
        m_star_3.color = m_clicked_color;
        m_star_4.color = m_clicked_color;
        m_star_5.color = m_clicked_color;
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (m_button_down)
        {
            m_text.color = m_clicked_color;

            m_star_1.color = m_clicked_color;
            m_star_2.color = m_clicked_color;
            m_star_3.color = m_clicked_color;
            m_star_4.color = m_clicked_color;
            m_star_5.color = m_clicked_color;
        }
    }
    /// <summary>
    /// Exit does not clear m_button_down, so dragging back in while still pressed restores the
    /// pressed colour in OnPointerEnter.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        m_text.color = m_normal_color;

        m_star_1.color = m_normal_color;
        m_star_2.color = m_normal_color;
        m_star_3.color = m_normal_color;
        m_star_4.color = m_normal_color;
        m_star_5.color = m_normal_color;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        m_button_down = false;
        m_text.color = m_normal_color;

        m_star_1.color = m_normal_color;
        m_star_2.color = m_normal_color;
        m_star_3.color = m_normal_color;
        m_star_4.color = m_normal_color;
        m_star_5.color = m_normal_color;
    }
}
