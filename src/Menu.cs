using UnityEngine;

/*** Class for updating GameObjects and checking if animation should be played.  */
/** @brief Manages scene Menu, checks which buttons must be displayed and updates GameObject. */
public class Menu : MonoBehaviour
{
    /** Gameobject of the header of the menu. */
    public GameObject m_orbit_title;
    /** Gameobject of the button that moves to the previous page of the menu. */
    public GameObject m_previous_button;
    /** Gameobject of the button that moves to the next page of the menu. */
    public GameObject m_next_button;
    /** Gameobject of the button that moves back to the main menu. */
    public GameObject m_back_to_main_menu_button;

    /** Gameobject of the button that loads the level 1. */
    public GameObject m_Level_1_button;
    /** Gameobject of the button that loads the level 2. */
    public GameObject m_Level_2_button;
    /** Gameobject of the button that loads the level 3. */
    public GameObject m_Level_3_button;
    /** Gameobject of the button that loads the level 4. */
    public GameObject m_Level_4_button;
    /** Gameobject of the button that loads the level 5. */
    public GameObject m_Level_5_button;
    /** Gameobject of the button that loads the level 6. */
    public GameObject m_Level_6_button;
    /** Gameobject of the button that loads the level 7. */
    public GameObject m_Level_7_button;
    /** Gameobject of the button that loads the level 8. */
    public GameObject m_Level_8_button;
    /** Gameobject of the button that loads the level 9. */
    public GameObject m_Level_9_button;

    /** Gameobject of the button that loads the level 10. */
    public GameObject m_Level_10_button;
    /** Gameobject of the button that loads the level 11. */
    public GameObject m_Level_11_button;
    /** Gameobject of the button that loads the level 12. */
    public GameObject m_Level_12_button;
    /** Gameobject of the button that loads the level 13. */
    public GameObject m_Level_13_button;
    /** Gameobject of the button that loads the level 14. */
    public GameObject m_Level_14_button;
    /** Gameobject of the button that loads the level 15. */
    public GameObject m_Level_15_button;
    /** Gameobject of the button that loads the level 16. */
    public GameObject m_Level_16_button;
    /** Gameobject of the button that loads the level 17. */
    public GameObject m_Level_17_button;
    /** Gameobject of the button that loads the level 18. */
    public GameObject m_Level_18_button;

    /** Gameobject of the button that loads the level 19. */
    public GameObject m_Level_19_button;
    /** Gameobject of the button that loads the level 20. */
    public GameObject m_Level_20_button;
    /** Gameobject of the button that loads the level 21. */
    public GameObject m_Level_21_button;
    /** Gameobject of the button that loads the level 22. */
    public GameObject m_Level_22_button;
    /** Gameobject of the button that loads the level 23. */
    public GameObject m_Level_23_button;
    /** Gameobject of the button that loads the level 24. */
    public GameObject m_Level_24_button;
    /** Gameobject of the button that loads the level 25. */
    public GameObject m_Level_25_button;
    /** Gameobject of the button that loads the level 26. */
    public GameObject m_Level_26_button;
    /** Gameobject of the button that loads the level 27. */
    public GameObject m_Level_27_button;

    /** Gameobject of the button that loads the level 28. */
    public GameObject m_Level_28_button;
    /** Gameobject of the button that loads the level 29. */
    public GameObject m_Level_29_button;
    /** Gameobject of the button that loads the level 30. */
    public GameObject m_Level_30_button;
    /** Gameobject of the button that loads the level 31. */
    public GameObject m_Level_31_button;
    /** Gameobject of the button that loads the level 32. */
    public GameObject m_Level_32_button;
    /** Gameobject of the button that loads the level 33. */
    public GameObject m_Level_33_button;
    /** Gameobject of the button that loads the level 34. */
    public GameObject m_Level_34_button;
    /** Gameobject of the button that loads the level 35. */
    public GameObject m_Level_35_button;
    /** Gameobject of the button that loads the level 36. */
    public GameObject m_Level_36_button;

    /** Gameobject of the button that loads the level 37. */
    public GameObject m_Level_37_button;
    /** Gameobject of the button that loads the level 38. */
    public GameObject m_Level_38_button;
    /** Gameobject of the button that loads the level 39. */
    public GameObject m_Level_39_button;
    /** Gameobject of the button that loads the level 40. */
    public GameObject m_Level_40_button;
    /** Gameobject of the button that loads the level 41. */
    public GameObject m_Level_41_button;
    /** Gameobject of the button that loads the level 42. */
    public GameObject m_Level_42_button;
    /** Gameobject of the button that loads the level 43. */
    public GameObject m_Level_43_button;
    /** Gameobject of the button that loads the level 44. */
    public GameObject m_Level_44_button;
    /** Gameobject of the button that loads the level 45. */
    public GameObject m_Level_45_button;

    /** Gameobject of the button that loads the level 46. */
    public GameObject m_Level_46_button;
    /** Gameobject of the button that loads the level 47. */
    public GameObject m_Level_47_button;
    /** Gameobject of the button that loads the level 48. */
    public GameObject m_Level_48_button;
    /** Gameobject of the button that loads the level 49. */
    public GameObject m_Level_49_button;
    /** Gameobject of the button that loads the level 50. */
    public GameObject m_Level_50_button;
    /** Gameobject of the button that loads the level 51. */
    public GameObject m_Level_51_button;
    /** Gameobject of the button that loads the level 52. */
    public GameObject m_Level_52_button;
    /** Gameobject of the button that loads the level 53. */
    public GameObject m_Level_53_button;
    /** Gameobject of the button that loads the level 54. */
    public GameObject m_Level_54_button;

    /** Gameobject of the button that loads the level 55. */
    public GameObject m_Level_55_button;
    /** Gameobject of the button that loads the level 56. */
    public GameObject m_Level_56_button;
    /** Gameobject of the button that loads the level 57. */
    public GameObject m_Level_57_button;
    /** Gameobject of the button that loads the level 58. */
    public GameObject m_Level_58_button;
    /** Gameobject of the button that loads the level 59. */
    public GameObject m_Level_59_button;
    /** Gameobject of the button that loads the level 60. */
    public GameObject m_Level_60_button;

    /** Gameobject of the combination of all 6x9 buttons. */
    public GameObject m_buttons_holder;

    /** Boolean that confirms if the animation for moving to the next page started. */
    private bool m_animation_started_next_page;
    /** Boolean that confirms if the animation for moving to the previous page started. */
    private bool m_animation_started_previous_page;

    /** Current window displayed. */
    private float m_window_selected;

    /** h position of the middle button from the upper three. */
    private float m_first_height; // .6296296
    /** Gap between buttons (h-wise). */
    private float m_gap_height;
    /** w position of the left button from the left three. */
    private float m_first_width;
    /** Gap between buttons (w-wise). */
    private float m_gap_width;

    /** Value of the moment animation started to count the time since it started. */
    private float m_animation_started_at;

    void Start()
    {
        // Heights are absolute pixels for the top row but the vertical gap is kept as a fraction
        // of Screen.height and multiplied in later; on 1080 rows fall at 680, 440 and 200.
        m_first_height = Screen.height * 0.6296296f;
        m_gap_height = 0.22222222f;
        // Width works the same way: on 1920 the three columns sit at 340, 960 and 1580, centring
        // the middle column.
        m_first_width = Screen.width * 0.17708334f;
        m_gap_width = 0.32291666f;

        // Layout must run before the holder is positioned, because buttons are placed in screen
        // coordinates and then moved as children of the holder.
        Set_Orbit_Title();
        Set_Buttons();
        Set_Next_Previous_Buttons();

        Set_Window_To_Last_Position();

        // Only the next-page flag is reset here; the previous-page flag relies on the field's
        // default of false.
        m_animation_started_next_page = false;

        Check_if_Buttons_Should_Appear();
    }
    /**
    * Checks if any animation must be played (for next, previous or buttons)
    */
    void Update()
    {
        // to move to next page smoothly
        if (m_animation_started_next_page)
        {
            float passed_realtime = Time.realtimeSinceStartup - m_animation_started_at;
            // Elapsed real seconds are fed straight into the easing curve, so every page slide
            // lasts one second; realtimeSinceStartup keeps it running even when Time.timeScale is
            // zero.
            float ratio_position = new_position_by_ratio(passed_realtime);

            // The curve clamps to 1 once a second has passed, which is what ends the slide;
            // without this branch the flag would stay set and the holder would never snap to its
            // final place.
            if (ratio_position >= 1f)
            {
                End_Animation_Next_Page();
            }
            else
            {
                // The holder's x is half a screen, less one screen width per page already passed,
                // less the eased share of the current slide; at ratio 1 this lands exactly where
                // End_Animation_Next_Page puts it. For page 2 on a 1920-wide screen the slide runs
                // from -2880 to -4800.
                m_buttons_holder.transform.position = new Vector3(Screen.width / 2f - Screen.width * ratio_position - Screen.width * (m_window_selected - 1), Screen.height / 2f, 0.0f);
            }
        }
        // to move to previous page smoothly
        else if (m_animation_started_previous_page)
        {
            float passed_realtime = Time.realtimeSinceStartup - m_animation_started_at;
            float ratio_position = new_position_by_ratio(passed_realtime);
            if (ratio_position >= 1f)
            {
                End_Animation_Previous_Page();
            }
            else
            {
                // Mirror of the next-page formula: m_window_selected was already decremented, so
                // the start point uses index + 1 and the holder slides right by one screen width
                // as the ratio rises from 0 to 1.
                m_buttons_holder.transform.position = new Vector3(Screen.width / 2f + Screen.width * ratio_position - Screen.width * (m_window_selected + 1), Screen.height / 2f, 0.0f);
            }
        }
    }
    
    /**
    * Method is called when animation for next page ends.
    */
    void End_Animation_Next_Page()
    {
        m_animation_started_next_page = false;
        // Snaps to the exact end position so rounding in the last eased frame leaves no drift; the
        // result equals Screen.width / 2 - Screen.width * m_window_selected.
        m_buttons_holder.transform.position = new Vector3(Screen.width / 2f - Screen.width - Screen.width * (m_window_selected - 1), Screen.height / 2f, 0.0f);
        // Navigation buttons are rechecked after the slide in case the page index changed while it
        // ran.
        Check_if_Buttons_Should_Appear();
    }
    /**
    * Method is called when animation for previous page ends.
    */
    void End_Animation_Previous_Page()
    {
        m_animation_started_previous_page = false;
        // Same closed form as the next-page end: Screen.width / 2 - Screen.width *
        // m_window_selected.
        m_buttons_holder.transform.position = new Vector3(Screen.width / 2f + Screen.width - Screen.width * (m_window_selected + 1), Screen.height / 2f, 0.0f);
        Check_if_Buttons_Should_Appear();
    }
    /**
    * Method for setting the last position of the 6x9 buttons
    */
    void Set_Window_To_Last_Position()
    {
        // Uses the same closed form as the slide end points, so the holder starts centred on page
        // m_window_selected; with the default of 0 it sits at half a screen width.
        m_buttons_holder.transform.position = new Vector3(Screen.width / 2f + Screen.width - Screen.width * (m_window_selected + 1), Screen.height / 2f, 0.0f);
    }
    /**
    * Method for checking which navigation buttons must be displayed
    */
    void Check_if_Buttons_Should_Appear()
    {
        // The back button takes the same screen spot as the previous button, so exactly one of the
        // two is active on page 0 and the previous button otherwise.
        if (m_window_selected == 0)
        {
            m_back_to_main_menu_button.SetActive(true);
        }
        else
        {
            m_back_to_main_menu_button.SetActive(false);
        }

        if (m_window_selected <= 0)
        {
            m_previous_button.SetActive(false);
        }
        else
        {
            m_previous_button.SetActive(true);
        }

        // Index 6 is the last of seven pages holding 60 buttons, nine per page and six on the
        // last; this limit must match the checks in Next_Page and the layout in Set_Buttons.
        if (m_window_selected >= 6)
        {
            m_next_button.SetActive(false);
        }
        else
        {
            m_next_button.SetActive(true);
        }
    }
    /**
    * Method to adjust Orbit Title position
    */
    void Set_Orbit_Title()
    {
        // Scale is the ratio to a 1920x1080 reference, so art authored at that size keeps its
        // screen proportion; x and y scale separately, so other aspect ratios stretch it.
        m_orbit_title.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_orbit_title.transform.position = new Vector3(Screen.width / 2f, Screen.height * 0.8425926f, 0.0f);
    }
    /**
    * Method to adjust 6x9 button position
    */
    void Set_Buttons()
    {
        // Every level button gets the same reference-resolution scale as the title.
        m_Level_1_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_2_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_3_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_4_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_5_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_6_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_7_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_8_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_9_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_10_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_11_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_12_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_13_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_14_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_15_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_16_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_17_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_18_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_19_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_20_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_21_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_22_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_23_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_24_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_25_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_26_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_27_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_28_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_29_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_30_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_31_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_32_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_33_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_34_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_35_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_36_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_37_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_38_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_39_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_40_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_41_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_42_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_43_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_44_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_45_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_46_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_47_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_48_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_49_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_50_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_51_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_52_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_53_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_54_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_55_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_56_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_57_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_58_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_59_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);
        m_Level_60_button.transform.localScale = new Vector3(Screen.width / 1920.0f, Screen.height / 1080.0f, 1.0f);

        // Buttons fill each page column by column, three rows per column, and each later page is
        // shifted right by one full Screen.width; level n sits on page (n - 1) / 9.
        m_Level_1_button.transform.position = new Vector3(m_first_width, m_first_height, 0.0f);
        m_Level_2_button.transform.position = new Vector3(m_first_width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_3_button.transform.position = new Vector3(m_first_width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_4_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height, 0.0f);
        m_Level_5_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_6_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_7_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width, m_first_height, 0.0f);
        m_Level_8_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_9_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_10_button.transform.position = new Vector3(m_first_width + Screen.width, m_first_height, 0.0f);
        m_Level_11_button.transform.position = new Vector3(m_first_width + Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_12_button.transform.position = new Vector3(m_first_width + Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_13_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + Screen.width, m_first_height, 0.0f);
        m_Level_14_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_15_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_16_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + Screen.width, m_first_height, 0.0f);
        m_Level_17_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_18_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_19_button.transform.position = new Vector3(m_first_width + 2 * Screen.width, m_first_height, 0.0f);
        m_Level_20_button.transform.position = new Vector3(m_first_width + 2 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_21_button.transform.position = new Vector3(m_first_width + 2 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_22_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 2 * Screen.width, m_first_height, 0.0f);
        m_Level_23_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 2 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_24_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 2 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_25_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 2 * Screen.width, m_first_height, 0.0f);
        m_Level_26_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 2 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_27_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 2 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_28_button.transform.position = new Vector3(m_first_width + 3 * Screen.width, m_first_height, 0.0f);
        m_Level_29_button.transform.position = new Vector3(m_first_width + 3 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_30_button.transform.position = new Vector3(m_first_width + 3 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_31_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 3 * Screen.width, m_first_height, 0.0f);
        m_Level_32_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 3 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_33_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 3 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_34_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 3 * Screen.width, m_first_height, 0.0f);
        m_Level_35_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 3 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_36_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 3 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_37_button.transform.position = new Vector3(m_first_width + 4 * Screen.width, m_first_height, 0.0f);
        m_Level_38_button.transform.position = new Vector3(m_first_width + 4 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_39_button.transform.position = new Vector3(m_first_width + 4 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_40_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 4 * Screen.width, m_first_height, 0.0f);
        m_Level_41_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 4 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_42_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 4 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_43_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 4 * Screen.width, m_first_height, 0.0f);
        m_Level_44_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 4 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_45_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 4 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_46_button.transform.position = new Vector3(m_first_width + 5 * Screen.width, m_first_height, 0.0f);
        m_Level_47_button.transform.position = new Vector3(m_first_width + 5 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_48_button.transform.position = new Vector3(m_first_width + 5 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_49_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 5 * Screen.width, m_first_height, 0.0f);
        m_Level_50_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 5 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_51_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 5 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_52_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 5 * Screen.width, m_first_height, 0.0f);
        m_Level_53_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 5 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_54_button.transform.position = new Vector3(m_first_width + 2 * m_gap_width * Screen.width + 5 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_55_button.transform.position = new Vector3(m_first_width + 6 * Screen.width, m_first_height, 0.0f);
        m_Level_56_button.transform.position = new Vector3(m_first_width + 6 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_57_button.transform.position = new Vector3(m_first_width + 6 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_58_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 6 * Screen.width, m_first_height, 0.0f);
        m_Level_59_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 6 * Screen.width, m_first_height - 1.0f * m_gap_height * Screen.height, 0.0f);
        m_Level_60_button.transform.position = new Vector3(m_first_width + m_gap_width * Screen.width + 6 * Screen.width, m_first_height - 2.0f * m_gap_height * Screen.height, 0.0f);
    }
    /**
    * Method to adjust next button position
    */
    void Set_Next_Previous_Buttons()
    {
        // Navigation buttons are enlarged by 1.1 and the back button shrunk by 0.95 on top of the
        // resolution scale.
        m_previous_button.transform.localScale = new Vector3(Screen.width / 1920.0f * 1.1f, Screen.height / 1080.0f * 1.1f, 1.1f);
        m_next_button.transform.localScale = new Vector3(Screen.width / 1920.0f * 1.1f, Screen.height / 1080.0f * 1.1f, 1.1f);
        m_back_to_main_menu_button.transform.localScale = new Vector3(Screen.width / 1920.0f * 0.95f, Screen.height / 1080.0f * 0.95f, 0.95f);
        // Both coordinates use 0.078125 of the width, about 150 px on a 1920 screen, so the corner
        // margin stays square instead of following the height.
        m_previous_button.transform.position = new Vector3(0.078125f * Screen.width, Screen.height - 0.0781250f * Screen.width, 0.0f);
        m_next_button.transform.position = new Vector3(Screen.width - 0.078125f * Screen.width, Screen.height - 0.0781250f * Screen.width, 0.0f);
        m_back_to_main_menu_button.transform.position = new Vector3(0.078125f * Screen.width, Screen.height - 0.0781250f * Screen.width, 0.0f);
    }

    /**
    * Method for buttons that starts animation for getting to next page.
    */
    public void Next_Page()
    {
        // If we are not yet at the end
        if (m_window_selected < 6)
        {
            // The index and button visibility change at once, before the slide; the slide formulas
            // in Update depend on the index already being the target page.
            m_window_selected++;
            Check_if_Buttons_Should_Appear();
            // A press during a running slide restarts the timer from the new index, so the holder
            // jumps to that slide's start.
            m_animation_started_next_page = true;
            m_animation_started_at = Time.realtimeSinceStartup;
        }
    }
    /**
    * Method for buttons that starts animation for going to the previous page.
    */
    public void Previous_Page()
    {
        // If we are not yet at the beginning
        if (m_window_selected > 0)
        {
            m_window_selected--;
            Check_if_Buttons_Should_Appear();
            // The next-page flag is cleared; if it were still on, Update would keep running that
            // branch instead of this one.
            m_animation_started_next_page = false;
            m_animation_started_previous_page = true;
            m_animation_started_at = Time.realtimeSinceStartup;
        }
    }
    /**
    * Method for animating sliding windows.
    * @param p_x - time during animation (from 0 to 1)
    * @return [0,1].
    */
    float new_position_by_ratio(float p_x)
    {
        if (p_x <= 0)
        {
            return 0;
        }
        if (p_x >= 1)
        {
            return 1;
        }
        else
        {
            // Smoothstep 3x² - 2x³: starts and ends with zero speed, for example 0.5 maps to 0.5
            // and 0.25 to 0.15625.
            return p_x * p_x * (3 - 2 * p_x);
        }
    }
}
