/*
 * Lays out the level-select header once in Start. It clamps the screen's width-to-height ratio to
 * the 4:3 to 16:9 range and feeds it through linear formulas that set the panel size and position,
 * the font sizes, the star scale, and the button's scale and position.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scale_Level_Select1 : MonoBehaviour {

    private float m_screen_ratio;
    public Text m_levels_text;
    public RectTransform m_levels_text_transform;
    public RectTransform m_RectTransform;
    public RectTransform m_ExtendVacation_Button;
    public Text m_number_of_stars_text;
    public RectTransform m_star_image_transform;

    // Use this for initialization
    void Start ()
    {
        m_screen_ratio = (float)Screen.width / (float)Screen.height;
        // Clamping bounds every formula below by its endpoint values. At 4:3 the panel is 120 by
        // 120, and at 16:9 it is 145 by 145.
        m_screen_ratio = Mathf.Clamp(m_screen_ratio, 1.33333f, 1.77778f);
        m_RectTransform.sizeDelta = new Vector2(m_screen_ratio * 56.25f + 45, m_screen_ratio * 56.25f + 45);

        int l_new_font_size;
        if(Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            // French gets its own line, giving about 126 to 159 points across the clamped range,
            // compared with 134 to 163 for other languages.
            l_new_font_size = (int)(74.25f * m_screen_ratio + 27f);
        } else
        {
            l_new_font_size = (int)(65.25f * m_screen_ratio + 47);
        }
        m_levels_text.fontSize = l_new_font_size;
        m_number_of_stars_text.fontSize = l_new_font_size;
        // The star scale follows the chosen font size. A 134-point font gives a scale of about
        // 1.0.
        float l_new_star_image_scale = 0.00551724f * l_new_font_size + 0.26068965f;
        m_star_image_transform.localScale = new Vector3(l_new_star_image_scale, l_new_star_image_scale, l_new_star_image_scale);

        m_RectTransform.anchoredPosition = new Vector2(m_screen_ratio * 46.575f + 76.3f, m_RectTransform.anchoredPosition.y);
        m_levels_text_transform.anchoredPosition = new Vector2(m_screen_ratio * 85.5225f - 447.97f, m_levels_text_transform.anchoredPosition.y);

        // At the ends of the clamped ratio, the scale formula gives exactly 1.0 and 1.1, and the
        // position formula gives -466.7 and -481.83.
        float l_extend_scale = Mathf.Clamp(0.225f * m_screen_ratio + 0.7f, 1f, 1.1f);
        m_ExtendVacation_Button.localScale = new Vector3(l_extend_scale, l_extend_scale, 1f);
        float l_extend_position_x = Mathf.Clamp(m_screen_ratio * -34.0425f - 421.31f, -481.83f, -466.7f);
        m_ExtendVacation_Button.anchoredPosition = new Vector2(l_extend_position_x, m_ExtendVacation_Button.anchoredPosition.y);
    }	
}
