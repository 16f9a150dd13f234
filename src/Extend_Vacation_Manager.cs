/*
 * Copies inspector references into static fields at Start, so other code can reach the
 * extend-vacation button, the thank-you object and the locks without holding a reference. It also
 * hides the button once m_game_bought is 1.
 */
using UnityEngine;

public class Extend_Vacation_Manager : MonoBehaviour
{
    public GameObject Extend_Vacation_Button_public;
    public GameObject God_Thank_you_public;
    public Lock[] m_locks_public;

    
    public static GameObject God_Thank_you;
    public static Lock[] m_locks;
    public static GameObject Extend_Vacation_Button = null;
    public static bool m_Extend_Vacation_button_clicked;

    void Start()
    {
        Extend_Vacation_Button = Extend_Vacation_Button_public;
        God_Thank_you = God_Thank_you_public;
        m_locks = m_locks_public;
        if (Between_Scene_Values.m_saved_data.m_game_bought == 1) Extend_Vacation_Button.SetActive(false);
    }
}
