using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This sets menu values in adapting on a granular level the menu layout to fit the size
/// of the width of the screen.
/// </summary>
public class SetMenuValues : MonoBehaviour
{
    // This is to set the menu width itself.
    private float m_menu_width;

    // The position
    private float m_left_panel_position;

    // To set the level completed text
    public GameObject m_Level_Completed_Text;

    // Start is called before the first frame update
    void Start()
    {
        // Set panel width to reflect the resolution ratio
        Set_Panel_Width();
    }

    // Set the panel sizing and positioning
    void Set_Panel_Width()
    {
        // Set the menu width to be 14% size of width
        m_menu_width = 0.14f * Screen.width;

        // Calculate the starting position fo the menu 
        m_left_panel_position = Screen.width - m_menu_width;

        // Set the width
        GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, m_menu_width);

        // Set the height
        GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height);

        // Set the position
        GetComponent<RectTransform>().position = new Vector3(m_left_panel_position + (m_menu_width / 2), Screen.height / 2, 0);

        // Set level completed text
        Set_Level_Completed_Position();
    }

    // Simple getter method.
    public float Get_Menu_Width()
    {
        // Zero until Start has run; children that read it in their own Start depend on execution
        // order.
        return m_menu_width;
    }

    // Sets level completed position.
    private void Set_Level_Completed_Position()
    {
        // Set the scale for the level completed game object.
        m_Level_Completed_Text.transform.localScale = new Vector3(Screen.width / 1920f, Screen.height / 1080f, 1);

        // Sets the actual position and set it so it is easier to find the media.
        m_Level_Completed_Text.transform.position = new Vector3(Screen.width / 2f - m_menu_width / 2, Screen.height * 0.69f, 0);
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
