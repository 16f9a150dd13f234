using UnityEngine;
using UnityEngine.UI;


/*********************************************************************************
 * The purpose of this script is to set the size of the small force controller
 * which is used on the levels where the player applies multiple small forces
 * on an object.
 * 
 * The small force window GameObject controls most of what happens on the controller
 * window. More precisely, it resizes and reprositions the background image,
 * changes the force text, changes the angle text, and moves the buttons. 
 * 
 * The reason this script is needed is because UGUI positions all items in world space.
 * There is no way to add a persistent pixel of position, rotation, or size. Which means
 * the dafault inheritance system does not behave as on needs to do live environments where
 * it should be able to adapt to multiple screen sizes. At first I was going to create the
 * small force window as part of the main canvas instead of as a child of another GameObject.
 * The reason why I did not was because I could use a script to make the small force window begin
 * at say 0.5f the width of the screen. However, this would be super inefficient and would
 * make the options window move around too much once the window began to grow. By creating
 * it as a child of another GameObject this problem could be counter acted by having a script
 * push the small force window in the opposite direction of how much its parent has moved.
 * 
 * Therefore, once I had that done, I still had the issue of needing a way to produce a \
 * persistent pixel value of position, rotation, or size. This is done by scaling the
 * images compared to the size of the screen. The scale factor is generally between 0.1f
 * and 1.0f, so this won't fully recreate the behavior, but it gets close enough in behavior
 * that I am proud to say the accident seem to form an acceptable alteranitve to the real
 * fixed nature of pixel instances.
 * 
 *********************************************************************************/

/// <summary>
/// Script for small force controller that adjusts the size of everythign between a layout that has small amounts of forces
/// in it to a layout that has large amounts of force combinations.
/// </summary>
public class Set_Small_Force_Controller_Size : MonoBehaviour
{

    /// <summary>
    /// Kept within 1.0 to 1.6 by the resize buttons, which step it by 0.05; the value read from
    /// saved data at start is not clamped.
    /// </summary>
    public float m_controller_size;         // Amount that we size the grid overall by.
    /// <summary>
    /// Width to height ratio of the controller panel, so a height of 300 pixels gives a width of
    /// 500 pixels.
    /// </summary>
    private float m_ratio = 500f / 300f;    // 5:3 ratio.
    /// <summary>
    /// Fraction of the screen height taken by the panel, 0.2 times the controller size, so 0.2 to
    /// 0.32.
    /// </summary>
    private float m_pct_window_height;      // Used to determine size of the various grid components.
    /// <summary>
    /// Fraction of the screen width that keeps the 5:3 shape on any aspect ratio; for example
    /// 1920x1080 at size 1 gives 1080 * 0.2 * 5/3 / 1920 = 0.1875.
    /// </summary>
    private float m_pct_window_width;       // Used to determine the size of the small force grid window.

    /// <summary>
    /// World position captured after layout; Update adds the parent's scaled offset to it every
    /// frame.
    /// </summary>
    private Vector3 m_fix_position;         
    public GameObject m_parent;
    private Vector3 m_relative_position;

    // Various componants that we need to adjust the size and position of for the adjustable grid.
    public GameObject m_Controller_Border;  
    public GameObject m_Force_Text_GameObject;
    public GameObject m_Angle_Text_GameObject;
    public GameObject m_Add_Force_Button;
    public GameObject m_Remove_Force_Button;
    public GameObject m_Add_Angle_Button;
    public GameObject m_Remove_Angle_Button;
    public GameObject m_canvas;
    public GameObject m_panel;
    public GameObject m_Controller_Window;

    private float m_init_controller_window_x;
    private float m_scale_factor;

    public Button m_Bigger_Controller_Button;    // Bigger button for the small force controller
    public Button m_Smaller_Controller_Button;   // Smaller button for the small force controller

    /// <summary> // Start is called before the first frame update.
    /// The dafault start method. In this scenario I am using it to make sure all buttons and the small
    // force controller get initiated. 
    /// </summary>
    void Start()
    {
        // Using the gameobject instatiated at the start of the level we can pluck out what the default size of
        // this gameobject will be. This is helpful so we know relatively where to try and position the small
        // force controller.
        m_init_controller_window_x = m_Controller_Window.transform.position.x -
                                     Screen.width / 2f;
        // Finding out by using the height what the rough ratio of the screen of comperable to a 1920 x 1080 screen
        // is. Again used to position. 
        m_scale_factor = Screen.height / 1080f;

        // Must be read before Set_Buttons and Initiate_Controller, because both depend on it.
        m_controller_size = Between_Scene_Values.m_saved_data.m_force_controller_size;


        // Sets what buttons are clickable based on the size of the grid.
        Set_Buttons();

        // Initiates the controller
        Initiate_Controller();
    }

    // Update is called once per frame
    /// <summary>
    /// With the default update loop, we are continually taking some preset position at start, and then
    /// moving it in the opposite way that the position of its parent breaks.
    /// </summary>
    void Update()
    {
        // We take the normalized fix position for the grid window and then add any relative changes in position
        // for the parent of the small controller grid window gameobject. We multiple these effects by a scale
        // factor so that the numerical gameobject doesn't be moved a hard-coded number, but a scaled one.
        transform.position = m_fix_position + m_parent.transform.localPosition  * m_scale_factor;
    }

    /// <summary>
    /// This sets both buttons based on the size of the grid. First, it determines whether the grid has
    /// expanded to its largest or smallest or neither size. That will determine what the button interactibility will be.
    /// Second, if the grid window is not within means it gives both buttons their original colors.
    /// </summary>
    void Set_Buttons()
    {
        // Largest rule.
        if (m_controller_size >= 1.6f)
        {
            // We can no longer resize the grid larger, since we have reached the largest size it should be.
            m_Bigger_Controller_Button.interactable = false;

            // We can also set the color to gray for the button to reflect this change.
            m_Bigger_Controller_Button.gameObject.GetComponent<Image>().color = Color.gray;
        }
        // Not largest rule.
        else
        {
            // Re-enabled and whitened here so that a size loaded below the maximum never leaves
            // the button greyed out.
            m_Bigger_Controller_Button.interactable = true;
            m_Bigger_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;
        }

        // Smallest rule.
        if (m_controller_size <= 1.0f)
        {
            // We can no longer resize the grid smaller since it has reached its smallest size.
            m_Smaller_Controller_Button.interactable = false;

            // We can also set the color to gray for the button to reflect this change.
            m_Smaller_Controller_Button.gameObject.GetComponent<Image>().color = Color.gray;
        }
        // Not the smallest rule.
        else
        {
            m_Smaller_Controller_Button.interactable = true;
            m_Smaller_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;
        }
    }

    // Used to make the small force controller bigger. This will become active once we click the larger
    // small force controller resize button.
    public void Bigger_Small_Force_Controller()
    {
        // First, we add a certain amount to the current size to increase it.
        m_controller_size += 0.05f;
        // Repeated 0.05 float additions drift, so the upper bound is tested with >= and then
        // snapped to exactly 1.6.
        if (m_controller_size >= 1.6f)
        {
            m_controller_size = 1.6f;
            m_Bigger_Controller_Button.interactable = false;
            m_Bigger_Controller_Button.gameObject.GetComponent<Image>().color = Color.gray;
        }
        else
        {
            // Below the cap the bigger button stays usable, whatever Set_Buttons set before.
            m_Bigger_Controller_Button.interactable = true;
            m_Bigger_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;
        }
        // We set the smaller button to be shown and interacted with to reflect the fact that we grew
        // from the smaller size.
        m_Smaller_Controller_Button.interactable = true;
        // After growing, the size is always above 1.0, so shrinking becomes possible again.
        m_Smaller_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;

        // We then resize the small force grid to reflect the changes we've just made to its controller
        // size.
        Resize_Controller(m_controller_size);
        // We then take this controller size and push it into the saved data game object which will
        // save it between sessions. 
        Between_Scene_Values.m_saved_data.m_force_controller_size = m_controller_size;
    }

    // Used to make the small force controller smaller. This will become active once we click the smaller
    // small force controller resize button.
    public void Smaller_Small_Force_Controller()
    {
        // Mirrors the bigger method: step down by 0.05, then snap to exactly 1.0 when at or below
        // the floor.
        m_controller_size -= 0.05f;
        if (m_controller_size <= 1f)
        {
            m_controller_size = 1f;
            m_Smaller_Controller_Button.interactable = false;
            m_Smaller_Controller_Button.gameObject.GetComponent<Image>().color = Color.gray;
        }
        else
        {
            m_Smaller_Controller_Button.interactable = true;
            m_Smaller_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;
        }
        // After shrinking, the size is always below 1.6, so growing becomes possible again.
        m_Bigger_Controller_Button.interactable = true;
        m_Bigger_Controller_Button.gameObject.GetComponent<Image>().color = Color.white;

        Resize_Controller(m_controller_size);
        // Persisted so that the next scene's Start reads the same size back.
        Between_Scene_Values.m_saved_data.m_force_controller_size = m_controller_size;
    }

    /// <summary>
    /// Used to initialize the controller in all the places it needs to be initialized.
    /// This functions first got set up to make the controller easier to change, and I disconnect
    /// parts of the grid window that I wanted to work independently of one another.
    /// There functions called are pretty self explanatory for what they do, but I'll go over them
    /// below.
    /// 
    /// The first group of function calls set the size number values which is actually arguably
    /// the hardest part to get right. Each thing that needs an increase in size needs to grow comparatively
    /// larger so they fit together correctly.
    /// 
    /// The second group of function calls set the positions. This is more straight forward since I gave
    /// the option for the various parts of the grid window to work independently.
    /// </summary>
    void Initiate_Controller()
    {
        ////////////////////////////////////////
        // Set vertical size for controller. You can change the first float value to 
        // push the formula in one way or another.
        m_pct_window_height = 0.2f * m_controller_size;

        ////////////////////////////////////////
        // Set the horizontal size for the controller
        m_pct_window_width = Screen.height * m_pct_window_height * m_ratio / Screen.width;

        // Panel size must be set first, because the position and border steps read its sizeDelta.
        Set_Panel_Size();
        Set_Panel_Position();
        Add_Border();
        Add_Force_Text();
        Add_Angle_Text();
        // Text and buttons are placed relative to the panel center, using the same height and
        // width fractions.
        Add_Force_Angle_Button();

        // Sets the starting position to put everything relatively to the parent gameobject of value
        transform.position += new Vector3(m_init_controller_window_x, 0f, 0f);
        // Captured after the x offset is applied; Update rebuilds the position from this value
        // every frame.
        m_fix_position = transform.position;
    }

    /// <summary>
    /// Calls initalization functions because we will eventually need to resize with bigger numbers.
    /// </summary>
    /// <param name="p_value"></param>
    public void Resize_Controller(float p_value)
    {
        // Set before re-running the layout, which reads the field rather than the parameter.
        m_controller_size = p_value;
        // Back to the starting position, which the layout offsets again.
        transform.position = m_fix_position - new Vector3(m_init_controller_window_x, 0f, 0f);
        Initiate_Controller();
    }

    /// <summary>
    /// Used to set the controller panel's size and related parts.
    /// </summary>
    void Set_Panel_Size()
    {
        // This sets the side of the controller panel
        m_panel.GetComponent<RectTransform>().sizeDelta = new
            Vector2(Screen.width * m_pct_window_width,
                    Screen.height * m_pct_window_height);
    }

    /// <summary>
    /// This sets the positions of the litte controller's panel.
    /// The vertical position is unusually complex so I am going to go over that one.
    /// When the screen ratio is larger than 1920 to 1080 ratio, the gap between the
    /// top and bottom of the controller and the sides of the screen will grow too large, which
    /// is why I did it this way.
    /// </summary>
    void Set_Panel_Position()
    {
        // This sets the position of the controller panel.
        m_panel.transform.localPosition = new Vector3((Screen.width / -2f
                                                        + m_panel.GetComponent<RectTransform>().sizeDelta.x / 2)
                                                        - (9.16f * Screen.width / 1920),
                                                        (Screen.height / -2f
                                                        + m_panel.GetComponent<RectTransform>().sizeDelta.y / 2),
                                                        0f);

    }

    /// <summary>
    /// Sets the position and size of the border game object which
    /// highlights the force controller box.
    /// </summary>
    void Add_Border()
    {
        // Sets border and controller in korrect positions with respect to one another
        m_Controller_Border.transform.localPosition = new Vector3(0f, 0f, 0f);
        // The border copies the panel size, so it has to run after Set_Panel_Size.
        m_Controller_Border.GetComponent<RectTransform>().sizeDelta = m_panel.GetComponent<RectTransform>().sizeDelta;
    }

    /// <summary>
    /// Used to position and resize the force text that is to be sent as in a status
    /// update about how much cumulative force the player has applied.
    /// </summary>
    void Add_Force_Text()
    {
        // Sets the inside text
        Text force_text = m_Force_Text_GameObject.GetComponent<Text>();

        // Set the text field position and size
        m_Force_Text_GameObject.transform.localPosition = new Vector3(0f,
                                                                        Screen.height * m_pct_window_height / 4 
                                                                        - Mathf.CeilToInt(Screen.width / 1920f * 13),
                                                                        0f);
        // Each text box spans the full panel width and half its height, upper half for force.
        m_Force_Text_GameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * m_pct_window_width,
                                                                                        Screen.height * m_pct_window_height / 2);

        // Set the text components
        force_text.alignment = TextAnchor.MiddleCenter;
        // Geometry alignment and overflow let the text grow with fontSize without being clipped by
        // its box.
        force_text.alignByGeometry = true;
        force_text.horizontalOverflow = HorizontalWrapMode.Overflow;
        force_text.verticalOverflow = VerticalWrapMode.Overflow;
        // 40 points at 1080 pixels of height and size 1; at 1.6 on a 1080 screen this gives 64.
        force_text.fontSize = Mathf.CeilToInt(Screen.height / 1080f * 40 * m_controller_size);
    }

    /// <summary>
    /// Used to position and resize the angle text that is to be sent as in a status
    /// update about how much combined degrees the player has applied on all of their forces.
    /// </summary>
    void Add_Angle_Text()
    {
        // instantiates the angle game object
        Text angle_text = m_Angle_Text_GameObject.GetComponent<Text>();

        // First, we transform the angle_text gameobject to the length and width 
        // we need it to be.
        m_Angle_Text_GameObject.transform.localPosition = new Vector3(0f,
                                                                        Screen.height * m_pct_window_height / -4 
                                                                        + Mathf.CeilToInt(Screen.width / 1920f * 7),
                                                                        0f);
        // Lower half of the panel, mirroring the force text placed in the upper half.
        m_Angle_Text_GameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * m_pct_window_width,
                                                                                        Screen.height * m_pct_window_height / 2);

        // Then we verse it so it is correctly a position.
        // We center the text angle
        angle_text.alignment = TextAnchor.MiddleCenter;
        angle_text.alignByGeometry = true;
        angle_text.horizontalOverflow = HorizontalWrapMode.Overflow;
        angle_text.verticalOverflow = VerticalWrapMode.Overflow;
        angle_text.fontSize = Mathf.CeilToInt(Screen.height / 1080f * 40 * m_controller_size);
    }

    /// <summary>
    /// Positions, sizes and scales the force and angle buttons.
    /// </summary>
    void Add_Force_Angle_Button()
    {
        // Force Add Force
        m_Add_Force_Button.transform.localPosition = new Vector3(Screen.width * m_pct_window_width / 2 
                                                                    - Screen.height * m_pct_window_height / 4 
                                                                    - Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                                Screen.height * m_pct_window_height / 4 
                                                                - Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                                0f);
        // Square buttons, half the panel height on each side, so two rows fill the panel
        // vertically.
        m_Add_Force_Button.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * m_pct_window_height / 2,
                                                                                 Screen.height * m_pct_window_height / 2);
        // Shrunk to 85% so neighbouring buttons and text do not touch.
        m_Add_Force_Button.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

        // Add Remove Force
        m_Remove_Force_Button.transform.localPosition = new Vector3(Screen.width * m_pct_window_width / -2 
                                                                    + Screen.height * m_pct_window_height / 4 
                                                                    + Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                                Screen.height * m_pct_window_height / 4 
                                                                - Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                                0f);
        // Same size as the add button; it sits at the left edge where the add button sits at the
        // right.
        m_Remove_Force_Button.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * m_pct_window_height / 2,
                                                                                    Screen.height * m_pct_window_height / 2);
        m_Remove_Force_Button.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

        // Add Add Angle
        m_Add_Angle_Button.transform.localPosition = new Vector3(Screen.width * m_pct_window_width / 2 
                                                                   - Screen.height * m_pct_window_height / 4 
                                                                   - Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                               Screen.height * m_pct_window_height / -4 
                                                               + Mathf.CeilToInt(Screen.width / 1920f * 0),
                                                                0f);
        // Lower row; the vertical inset is multiplied by 0, so it sits exactly at the quarter
        // height.
        m_Add_Angle_Button.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * m_pct_window_height / 2,
                                                                                 Screen.height * m_pct_window_height / 2);
        m_Add_Angle_Button.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);

        // Add Remove Angle
        m_Remove_Angle_Button.transform.localPosition = new Vector3(Screen.width * m_pct_window_width / -2 
                                                                    + Screen.height * m_pct_window_height / 4 
                                                                    + Mathf.CeilToInt(Screen.width / 1920f * 11),
                                                                Screen.height * m_pct_window_height / -4 
                                                                + Mathf.CeilToInt(Screen.width / 1920f * 0),
                                                                0f);
        // Left-hand partner of the add angle button in the lower row.
        m_Remove_Angle_Button.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.height * m_pct_window_height / 2,
                                                                                    Screen.height * m_pct_window_height / 2);
        m_Remove_Angle_Button.transform.localScale = new Vector3(0.85f, 0.85f, 0.85f);
    }
}
