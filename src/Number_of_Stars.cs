/*
 * Sets up a level-select screen from the saved progress in Between_Scene_Values. Each lock's star
 * is coloured yellow or grey from its completion flag, and the star count is shown. When a new
 * star was just earned, the screen plays an animation with the count one lower and every button
 * disabled. Update_Star_Count_after_Animation then unlocks at most one lock, re-enables the
 * buttons, shows the real count and opens the rate popup. At some levels it also opens one of the
 * God panels. The one-shot flags m_new_star and the saved m_star_to_animate are cleared here, so
 * the sequence runs only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Number_of_Stars : MonoBehaviour
{
    public  Text                   m_number_of_Stars_Text;
    public  Lock[]                 m_locks_array;
    
    private Color                  m_inactive_color;
    private Color                  m_yellow_color;

    public GameObject              m_animator;

    private int                    m_level;

    /// <summary>
    /// -1 means no star is waiting to turn yellow.
    /// </summary>
    private int                    m_star_to_animate = -1;

    public  GameObject             m_screaming_God;
    public  GameObject             m_God_You_Wont_Believe_This;

    public  Button[]               m_all_Buttons;

    public  GameObject             m_PopUp_Rate_us;

    // Start is called before the first frame update
    void Start()
    {
        m_inactive_color = new Color(200.0f/255.0f, 200.0f/255.0f, 200.0f/255.0f, 128.0f/255.0f);
        m_yellow_color = new Color(220.0f/255.0f, 220.0f/255.0f, 0.0f/255.0f, 235.0f/255.0f);
        m_level = Between_Scene_Values.m_saved_data.Get_Level();
        Set_Initial_Stars();

        if (Between_Scene_Values.m_new_star) {
            // With the adjustment of -1 and the count of m_level - 1, the screen looks as it did
            // before the new star until the animation ends.
            Check_Locks(-1);
            m_animator.GetComponent<Animator>().SetBool("Animation_Started", true);
            m_number_of_Stars_Text.text = (m_level - 1).ToString();
            Between_Scene_Values.m_new_star = false;

            Deactivate_All_Buttons();
        }

        else {
            Check_Locks(0);
            m_animator.GetComponent<Animator>().SetBool("Animation_Started", false);
            m_number_of_Stars_Text.text = m_level.ToString();
        }
    }

    
    private void Check_Locks(int p_adjustment) {
        for (int i = 0; i < m_locks_array.Length; i++)
            m_locks_array[i].Check_if_active(p_adjustment);
    }

    public void Update_Star_Count_after_Animation() {
        
        for (int i = 0; i < m_locks_array.Length; i++) {
            // Stops at the first lock that starts unlocking, so the locks after it are not checked
            // in this call.
            bool is_Animating = m_locks_array[i].Check_if_Unlocking(m_level);
            if(is_Animating) 
                break;
        }
        
        Reactivate_All_Buttons();
        m_number_of_Stars_Text.text = Between_Scene_Values.m_saved_data.Get_Level().ToString();
        m_PopUp_Rate_us.SetActive(true);

        // Opens this panel only at saved level 7 and only when m_game_bought is 0.
        if (Between_Scene_Values.m_saved_data.Get_Level() == 7 && Between_Scene_Values.m_saved_data.m_game_bought == 0) {
            m_God_You_Wont_Believe_This.SetActive(true);
        }

        Check_if_screaming_God_is_active();
    }
    /// <summary>
    /// Each of the four levels listed overwrites the first sentence of the God_Screaming dialogue
    /// in French or English, disables all buttons again and shows the panel. Other levels leave
    /// everything as it is.
    /// </summary>
    private void Check_if_screaming_God_is_active() {
        // Reads the saved level again, after the update.
        int l_level = Between_Scene_Values.m_saved_data.Get_Level();

        if (l_level == (int)E.Level.Antimatter) {
            Deactivate_All_Buttons();
                if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Antimatière!!!";
                }
                else {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Antimatter!!!";
                }
            m_screaming_God.SetActive(true);
        }

        else if (l_level == (int)E.Level.Neutron_Star) {
            Deactivate_All_Buttons();
                if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Étoile à neutrons!!!";
                }
                else {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Neutron Star!!!";
                }
            m_screaming_God.SetActive(true);
        }

        else if (l_level == (int)E.Level.Wormholes) {
            Deactivate_All_Buttons();
                if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Trou de ver!!!";
                }
                else {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Wormholes!!!";
                }
            m_screaming_God.SetActive(true);
        }

        else if (l_level == (int)E.Level.Red_Arrow) {
            Deactivate_All_Buttons();
                if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Trou noir!!!";
                }
                else {
                    m_screaming_God.GetComponentInChildren<God_Screaming>().dialogue.sentences[0] = "Black hole!!!";
                }
            m_screaming_God.SetActive(true);
        }
    }

    private void Deactivate_All_Buttons() {
        for (int i = 0; i < m_all_Buttons.Length; ++i)
            m_all_Buttons[i].interactable = false;
    }
    public void Reactivate_All_Buttons() {
        for (int i = 0; i < m_all_Buttons.Length; ++i)
            m_all_Buttons[i].interactable = true;
    }

    private void Set_Initial_Stars() {
        for (int i = 0; i < m_locks_array.Length; ++i) 
        {
            // Lock i shows the star of level i.
            if (Between_Scene_Values.m_saved_data.Get_if_Level_Completed(i) == 1)
                m_locks_array[i].Set_Star_Color(m_yellow_color);
            else 
                m_locks_array[i].Set_Star_Color(m_inactive_color);
        }

        //Star to animate:
        if (Between_Scene_Values.m_saved_data.m_star_to_animate == -1) {
            return;
        }
        else {
            // The star being earned starts grey, so Set_Star_to_Animate_Yellow can turn it yellow
            // later. The saved value goes back to -1 so that this happens once.
            m_locks_array[Between_Scene_Values.m_saved_data.m_star_to_animate].Set_Star_Color(m_inactive_color);
            m_star_to_animate = Between_Scene_Values.m_saved_data.m_star_to_animate;
            Between_Scene_Values.m_saved_data.m_star_to_animate = -1;
        }
    }

    public void Set_Star_to_Animate_Yellow() {
        
        // Clears the index afterwards, so a second call does nothing.
        if (m_star_to_animate == -1) return;

        m_locks_array[m_star_to_animate].Set_Star_Color(m_yellow_color);
        m_star_to_animate = -1;
    }
}
