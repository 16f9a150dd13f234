using UnityEngine;

/// <summary>
/// This sets up many things about what the general positional layout
/// of the buttons, including the transition buttons up and down.
/// Once the values are set for the various positions of the objects.
/// the script will call its various sub methods to set the numbers to thier
/// correct positions for use.
/// </summary>
public class SetMenuButtonValues : MonoBehaviour
{
    /// <summary>
    /// Set in the inspector as a fraction of the screen height, then converted to pixels in Start.
    /// </summary>
    public float m_top; // The value we want to position the top of the first button at.
    /// <summary>
    /// Also a screen fraction in the inspector and pixels after Start; it must be below m_top for
    /// sizes to stay positive.
    /// </summary>
    public float m_down; // The value we want to position the bottom of the bottom button at.
    private float m_total_height; // Sets the total height of the buttons and arrows
    public float m_arrow_pct; // The percentage of a button the arrow over it will become.
    /// <summary>
    /// Used as pixels, not scaled by the screen; four gaps separate the five stacked items.
    /// </summary>
    public float m_space_between_buttons; // Percentage of screen between buttons. Percentages here are relative
                                          // in contrast to the fixed positions of the top and bottom buttons.

    private float m_button_size; // Derived numerical value that we use to set the sizes of construct.
    /// <summary>
    /// Arrow height derived from the button size; arrows keep the full button width.
    /// </summary>
    private float m_arrow_height; // Derived numerical value that we use to set the size of the vertical bars and counter
                                  // parts next and previous constructs.

    // Start is called before the first frame update.
    void Start()
    {
        // Fix the number so they fit on the screen they are being rendered to.
        m_top *= Screen.height;
        // Scaling must happen before m_total_height is derived; the getters assume pixel values.
        m_down *= Screen.height;

        // Get the total height of the construct. Versus the parent buttons so it knows where to start.
        m_total_height = m_top - m_down;

        // We determine what the button sizes are going to be. This is tricky, because it includes the there generally will
        // be a three horizontal constructs in the environment live on (three buttons, two arrows, and the space between each
        // minus one. So there are generally going to be five object to size, and four space that take up a certain chunk of
        // space to size.
        m_button_size = (m_total_height - 4 * m_space_between_buttons) / (3 + 2 * m_arrow_pct);

        // We do the same thing we did for the buttons, but instead we use a percentage to figure out how large a percentage
        // of the button height is the arrow width wise.
        m_arrow_height = m_arrow_pct * m_button_size;
    }

    // For setting all UP and DOWN arrow buttons.
    public Vector2 Get_Arrow_Size()
    {
        // Arrows are as wide as the buttons, but only a fraction of their height.
        return new Vector2(m_button_size, m_arrow_height);
    }

    // For setting all button sizes.
    public Vector2 Get_Button_Size()
    {
        // Button Widths / Button Heights are the same and buttons are squares.
        return new Vector2(m_button_size, m_button_size);
    }

    // You can round up or round down on some aspects to make things look nicer, but relatively speaking
    // you don't gain much more accuracy for it. Right now, I am more worried about things looking cleaner in the GUI.

    // Sets the Arrow Up Button positions.
    public Vector3 Get_Arrow_Up_Position()
    {
        ////////////////////////////////////////////////////
        /// Up Arrow Button Position
        float up_arrow_height = (Screen.height / 2f - m_top / 2) + m_button_size / 2;

        ////////////////////////////////////////////////////
        /// Return the normalized set value of the up arrow button.
        return new Vector3(0, up_arrow_height, 0);
    }


    // Sets positions for button_0 which is the first button
    // under the arrow up button
    public Vector3 Get_Button_0_Position()
    {
        ////////////////////////////////////////////////////
        /// Button Zero Position

        // Change the top position of the beginning target by starting to calculate buttons on the the space just before
        // the top up arrow button.
        float height = Screen.height / 2f - m_top / 2;

        // Add buffer time for the first space between the top up arrow and the buttons
        height -= m_space_between_buttons;

        // Add buffer time for the first top button.
        height -= m_arrow_height / 2;

        ////////////////////////////////////////////////////
        /// Return the normalized set value of button_0.
        return new Vector3(0, height, 0);
    }

    // Sets positions for button_1 which is the second button
    // under the arrow up button
    public Vector3 Get_Button_1_Position()
    {

        ////////////////////////////////////////////////////
        /// Button One Position

        // Start at the top of the of the first up arrow.
        float height = Screen.height / 2f - m_top / 2;

        // Add buffer time for the first space between the top up arrow and the buttons
        height -= 2 * m_space_between_buttons;

        // Add buffer time for the first top button.
        height -= m_arrow_height / 2;

        // Add the first buttons height.
        height -= m_button_size;

        ////////////////////////////////////////////////////
        /// Return the normalized set value of button_1.
        return new Vector3(0, height, 0);
    }

    // Sets positions for button_2 which is the third button
    // under the arrow up button
    public Vector3 Get_Button_2_Position()
    {
        ////////////////////////////////////////////////////
        /// Button Two Position

        // Start at the top of the of the first up arrow.
        float height = Screen.height / 2f - m_top / 2;

        // Add buffer time for the first space between the top up arrow and the buttons
        height -= 3 * m_space_between_buttons;

        // Add buffer time for the first top button.
        height -= m_arrow_height / 2;

        // Add the first buttons height.
        height -= 2 * m_button_size;

        ////////////////////////////////////////////////////
        /// Return the normalized set value of button_2.
        return new Vector3(0, height, 0);
    }

    // Sets the Arrow down positions
    public Vector3 Get_Arrow_Down_Position()
    {
        ////////////////////////////////////////////////////
        /// Arrow Down Position

        // Since we put this at the end, all we have to do is go from the end position of the buttons by a 
        // few increments. Also the arrow is to be inclined to itself right now so make sure to incline the point
        // position by half its height value.
        Vector3 position = Get_Button_2_Position();
        // Steps down half a button to the bottom of button 2, then one gap and half an arrow to
        // reach the arrow's center.
        position.y -= m_button_size / 2 + m_arrow_height / 2 + m_space_between_buttons;

        ////////////////////////////////////////////////////
        /// Return the normalized set value of the down arrow button.
        return position;
    }

    // Getter for the toppermost position.
    public float Get_Top()
    {
        // Returns the pixel value once Start has run, and the raw fraction before that.
        return m_top;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
