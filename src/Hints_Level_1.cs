/*
 * Level 1 variant of Hint that, on exactly the fourth try, opens a popup frame (m_cadre) asking
 * whether to use hints and locks the level's controls until the player answers. Deactivate_Objects
 * disables the controls and caches what Reactivate_Objects later turns back on. The yes answer
 * stores hints as on and shows the dialogue objects after a short delay; the no answer stores
 * hints as off and unlocks the controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hints_Level_1 : Hint
{
    public GameObject m_cadre;
    public GameObject m_back_button;
    public Button m_start_button;
    public Button m_stop_button;
    public GameObject m_content_gameObject;
    Button[] m_camera_buttons;
    public Slider m_slider;
    GameObject m_Small_Force_Controller;
    public Circle m_adjustable_circle;
    public GameObject m_dialogue_manager;
    public GameObject m_Jesus;

    void Start() {
        // Unity calls this Start instead of Hint's, so base.Start has to be called here; it may
        // already have hidden this object, and the checks below add the frame and control handling
        // on top.
        base.Start();
        if (Between_Scene_Values.m_number_of_try < m_number_of_try_before_showing)
        {
            gameObject.SetActive(false);
            m_cadre.SetActive(false);
            return;
        }

        else if (Between_Scene_Values.m_number_of_try == m_number_of_try_before_showing)
        {
            // On exactly the fourth try the popup appears with the controls locked and the hint
            // button hidden; on later tries only the base behaviour applies.
            m_cadre.SetActive(true);
            Deactivate_Objects();
            gameObject.SetActive(false);
            return;
        }
    }

    public void Level_1_Show_Hint() {
        Show_Hint();
    }

    public void Level_1_Yes_Button() {
        Between_Scene_Values.m_saved_data.m_hint_activated = 0;
        // Invoke finds Activate_Jesus by its name string, so that method must keep this exact
        // name.
        Invoke("Activate_Jesus", 0.4167f);
        m_cadre.GetComponent<Animator>().SetTrigger("PopUp_Finish");
    }

    public void Level_1_No_Button() {
        Between_Scene_Values.m_saved_data.m_hint_activated = 1;
        Reactivate_Objects();
        m_cadre.GetComponent<Animator>().SetTrigger("PopUp_Finish");
    }

    void Activate_Jesus() {
        m_dialogue_manager.SetActive(true);
        m_Jesus.SetActive(true);
    }

    void Deactivate_Objects() {
        // GameObject.Find only sees active objects, so the canvas must be active here; the
        // reference is kept because it could no longer be found once inactive.
        m_Small_Force_Controller = GameObject.Find("Force Controller Canvas");
        m_Small_Force_Controller.SetActive(false);
        m_camera_buttons = m_content_gameObject.GetComponentsInChildren<Button>();

        if(!Between_Scene_Values.m_back_button_active)
        {
            m_back_button.SetActive(false);
        }
        else
        {
            m_back_button.SetActive(true);
        }
        
        m_start_button.interactable = false;
        m_stop_button.interactable = false;
        for (int i = 0;i < m_camera_buttons.Length;i++) {
            m_camera_buttons[i].interactable = false;
        }
        m_adjustable_circle.m_interactable = false;
        m_slider.interactable = false;
    }

    /// <summary>
    /// Uses m_camera_buttons and m_Small_Force_Controller filled by Deactivate_Objects, so it must
    /// only run after that method; the back button is shown whatever its earlier state.
    /// </summary>
    public void Reactivate_Objects()
    {
        m_back_button.SetActive(true);
        m_start_button.interactable = true;
        m_stop_button.interactable = true;
        for (int i = 0; i < m_camera_buttons.Length; i++)
        {
            m_camera_buttons[i].interactable = true;
        }
        m_Small_Force_Controller.SetActive(true);
        m_adjustable_circle.m_interactable = true;
        m_slider.interactable = true;
    }
}
