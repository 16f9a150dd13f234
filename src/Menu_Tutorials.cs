/*
 * Lays out the tutorials menu in screen pixels on Start: the title and three buttons are scaled by
 * the screen size relative to 1920x1080 and stacked in one centred column.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Menu_Tutorials : MonoBehaviour
{
    public GameObject m_tutorials_title;
    public GameObject m_basics_button;
    public GameObject m_side_menu_button;
    public GameObject m_antimatter_button;
    float m_first_height;
    float m_gap_height;
    float m_first_width;
    float m_gap_width;

    void Start()
    {
        // The first row and column are kept in pixels, while the gaps stay fractions that
        // Set_Buttons multiplies by the screen size. At 1920x1080 the buttons land at x = 960 and
        // y = 750, 550 and 350.
        m_first_height = Screen.height * (0.694444f);
        m_gap_height = (0.18518518f);
        m_first_width = Screen.width * (0.172656f);
        m_gap_width = (0.32734376f);
        Set_Tutorials_Title();
        Set_Buttons();
    }

    private void Set_Tutorials_Title()
    {
        // The scale is 1 at 1920x1080 and follows width and height separately, so other aspect
        // ratios stretch the title. The title sits at 89% of the screen height.
        m_tutorials_title.transform.localScale = new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1);
        m_tutorials_title.transform.position = new Vector3(Screen.width / 2f, Screen.height*0.89f, 0); 
    }
    
    private void Set_Buttons()
    {
        m_basics_button.transform.localScale = new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1);
        m_side_menu_button.transform.localScale = new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1);
        m_antimatter_button.transform.localScale = new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1);
        m_basics_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height, 0);
        m_side_menu_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height - m_gap_height * Screen.height, 0);
        m_antimatter_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height - 2 * m_gap_height * Screen.height, 0);
    }
}
