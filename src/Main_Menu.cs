/*
 * Drives a sliding main menu. Every window sits under one parent, and Update eases that parent so
 * the chosen destination window moves to its origin, while a second object eases toward a matching
 * marker. Each button handler sets this pair of targets and switches on only the sub-window and
 * marker it needs. Most return-to-options handlers save the shared data through Save_Load_Manager.
 * Play, Credits and Tutorial hand a build index to the scene fader.
 */
using UnityEngine;
using UnityEngine.UI;

public class Main_Menu : MonoBehaviour {
    /// <summary>
    /// Fader that performs every scene load in this menu.
    /// </summary>
    public SceneFader m_scene_Fader;
    public GameObject m_main_window;
    public GameObject m_options_window;
    public GameObject m_sound_window;
    public GameObject m_controller_window;
    public GameObject m_small_force_controller;
    public GameObject m_battery_window;
    public GameObject m_language_Window;
    public GameObject m_hints_window;
    /// <summary>
    /// Window the parent is currently sliding toward; starts as the main window.
    /// </summary>
    GameObject m_destination;
    public GameObject m_objects_to_move_1;
    public GameObject m_objects_to_move_2;
    public GameObject m_objects_to_move_3;
    public GameObject m_objects_to_move_4;
    public GameObject m_objects_to_move_5;
    public GameObject m_objects_to_move_6;
    public GameObject m_objects_to_move_7;
    public GameObject m_object_to_move;
    /// <summary>
    /// Marker whose negated local position m_object_to_move eases toward.
    /// </summary>
    GameObject m_object_to_move_destination;

    void Start () {
        m_destination = m_main_window;
        m_object_to_move_destination = m_objects_to_move_1;
    }

    void Update () {
        // Negating the target's local position brings that window to the parent's origin. Each
        // frame covers 5 x deltaTime of the remaining gap, and Lerp clamps that factor at 1, so a
        // long frame lands exactly on the target.
        m_main_window.transform.parent.localPosition = Vector3.Lerp (m_main_window.transform.parent.localPosition, -m_destination.transform.localPosition, Time.deltaTime * 5);
        m_object_to_move.transform.position = Vector3.Lerp (m_object_to_move.transform.localPosition, -m_object_to_move_destination.transform.localPosition, Time.deltaTime * 5);
    }

    public void From_Main_to_Options () {
        m_options_window.SetActive (true);
        // Activated before the slide starts so the window is visible while it moves in.
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
    }

    public void From_Options_to_Main () {
        m_options_window.SetActive (true);
        m_destination = m_main_window;
        m_object_to_move_destination = m_objects_to_move_1;
    }

    public void From_Options_to_Sound () {
        // Sound, controller, battery, language and hints share one slot, so only the chosen window
        // and its marker stay on. The small-force controller is shown only with the controller
        // window.
        m_sound_window.SetActive (true);
        m_controller_window.SetActive (false);
        m_small_force_controller.SetActive (false);
        m_battery_window.SetActive (false);
        m_language_Window.SetActive(false);
        m_hints_window.SetActive(false);
        m_destination = m_sound_window;
        m_objects_to_move_4.SetActive (true);
        m_objects_to_move_3.SetActive (false);
        m_objects_to_move_5.SetActive (false);
        m_objects_to_move_6.SetActive(false);
        m_objects_to_move_7.SetActive(false);
        m_object_to_move_destination = m_objects_to_move_4;
    }

    public void From_Options_to_Battery () {
        m_sound_window.SetActive (false);
        m_controller_window.SetActive (false);
        m_small_force_controller.SetActive (false);
        m_battery_window.SetActive (true);
        m_language_Window.SetActive(false);
        m_hints_window.SetActive(false);
        m_destination = m_battery_window;
        m_objects_to_move_4.SetActive (false);
        m_objects_to_move_3.SetActive (false);
        m_objects_to_move_5.SetActive (true);
        m_objects_to_move_6.SetActive(false);
        m_objects_to_move_7.SetActive(false);
        m_object_to_move_destination = m_objects_to_move_5;
    }

    public void From_Battery_to_Options () {
        m_sound_window.SetActive (false);
        m_controller_window.SetActive (false);
        m_battery_window.SetActive (true);
        m_small_force_controller.SetActive (false);
        m_language_Window.SetActive(false);
        m_hints_window.SetActive(false);
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
        // Saves Between_Scene_Values.m_saved_data on the way back, as every return to options here
        // does.
        Save_Load_Manager.Save_Data (Between_Scene_Values.m_saved_data);
    }

    public void From_Sound_to_Options () {
        // Leaves the sound window and its marker active; they are hidden the next time another
        // sub-window opens.
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
        Save_Load_Manager.Save_Data (Between_Scene_Values.m_saved_data);
    }

    public void From_Options_to_Controller () {
        m_sound_window.SetActive (false);
        m_battery_window.SetActive (false);
        m_controller_window.SetActive (true);
        m_language_Window.SetActive(false);
        m_small_force_controller.SetActive (true);
        m_hints_window.SetActive(false);
        m_destination = m_controller_window;
        m_objects_to_move_4.SetActive (false);
        m_objects_to_move_3.SetActive (true);
        m_objects_to_move_5.SetActive (false);
        m_objects_to_move_6.SetActive(false);
        m_objects_to_move_7.SetActive(false);
        m_object_to_move_destination = m_objects_to_move_3;
    }

    public void From_Controller_to_Options () {
        m_sound_window.SetActive (false);
        m_controller_window.SetActive (true);
        m_small_force_controller.SetActive (true);
        m_language_Window.SetActive(false);
        m_battery_window.SetActive (false);
        m_hints_window.SetActive(false);
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
        Save_Load_Manager.Save_Data (Between_Scene_Values.m_saved_data);
    }

    public void From_Options_to_Language()
    {
        m_sound_window.SetActive(false);
        m_controller_window.SetActive(false);
        m_small_force_controller.SetActive(false);
        m_battery_window.SetActive(false);
        m_language_Window.SetActive(true);
        m_hints_window.SetActive(false);
        // Language and hints pair with markers 6 and 7, while sound uses 4, controller 3 and
        // battery 5.
        m_destination = m_language_Window;
        m_objects_to_move_4.SetActive(false);
        m_objects_to_move_3.SetActive(false);
        m_objects_to_move_5.SetActive(false);
        m_objects_to_move_6.SetActive(true);
        m_objects_to_move_7.SetActive(false);
        m_object_to_move_destination = m_objects_to_move_6;
    }

    public void From_Language_to_Options()
    {
        m_sound_window.SetActive(false);
        m_controller_window.SetActive(false);
        m_small_force_controller.SetActive(false);
        m_language_Window.SetActive(true);
        m_battery_window.SetActive(false);
        m_hints_window.SetActive(false);
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
    }

    public void From_Options_to_Hints()
    {
        m_sound_window.SetActive(false);
        m_controller_window.SetActive(false);
        m_small_force_controller.SetActive(false);
        m_battery_window.SetActive(false);
        m_language_Window.SetActive(false);
        m_hints_window.SetActive(true);
        m_destination = m_language_Window;
        m_objects_to_move_4.SetActive(false);
        m_objects_to_move_3.SetActive(false);
        m_objects_to_move_5.SetActive(false);
        m_objects_to_move_6.SetActive(false);
        m_objects_to_move_7.SetActive(true);
        m_object_to_move_destination = m_objects_to_move_7;
    }

    public void From_Hints_to_Options()
    {
        m_sound_window.SetActive(false);
        m_controller_window.SetActive(false);
        m_small_force_controller.SetActive(false);
        m_language_Window.SetActive(false);
        m_battery_window.SetActive(false);
        m_hints_window.SetActive(true);
        // The hints window stays on when returning, as each sub-window does on its way back.
        m_destination = m_options_window;
        m_object_to_move_destination = m_objects_to_move_2;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
    }

    public void Play () {
        // Build index 1 is also what Tutorial loads before the first tutorial has been played.
        m_scene_Fader.Load_Scene (1);
    }

    public void Credits () {
        Between_Scene_Values.m_credits_clicked_from_main_menu = true;
        m_scene_Fader.Load_Scene (63);
    }

    public void Tutorial () {
        // A value of 0 means the first tutorial flag is unset, so build index 1 loads. Otherwise
        // the second tutorial flag is cleared and saved, the back button is enabled, and build
        // index 2 loads.
        if (Between_Scene_Values.m_saved_data.m_tutorial_0_played == 0) {
            m_scene_Fader.Load_Scene (1);
        } else {
            Between_Scene_Values.m_saved_data.m_tutorial_1_played = 0;
            Save_Load_Manager.Save_Data (Between_Scene_Values.m_saved_data);
            Between_Scene_Values.m_back_button_active = true;
            m_scene_Fader.Load_Scene (2);
        }
    }

    public void Quit () {
        // Has no effect in the editor; it only closes a built player.
        Application.Quit ();
    }
}
