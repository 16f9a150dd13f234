/*
 * Shows a rate-the-game popup only when it has never been answered and the saved level is in a
 * fixed list, locking the level buttons while it is open. Yes and No save a flag that suppresses
 * it for good, while Maybe only closes it, so it can appear again at the next listed level. Every
 * answer fires the closing animation trigger and unlocks the level buttons; Yes also opens the
 * store page on Android or iPhone.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp_Rateus : MonoBehaviour
{
    public Button[] m_levels_buttons;
    /// <summary>
    /// Saved levels at which the popup may appear; any other level hides it at Start.
    /// </summary>
    private int [] m_levels_to_play = { 5, 10, 17, 25, 33, 41 };
    public Text m_would_you_mind;
    public Text m_yes_text;
    public Text m_no_text;
    public Text m_maybe_text;

    // Start is called before the first frame update
    void Start()
    {
        // 1 means Yes or No was saved earlier.
        if(Between_Scene_Values.m_saved_data.m_play_popup_rate_us == 1)
        {
            gameObject.SetActive(false);
            return;
        }

        bool l_can_play = false;
        int l_level = Between_Scene_Values.m_saved_data.Get_Level();
        for (int i = 0; i < m_levels_to_play.Length; i++)
        {
            if(l_level == m_levels_to_play[i])
            {
                l_can_play = true;
                break;
            }
        }

        if (!l_can_play)
        {
            gameObject.SetActive(false);
            return;
        }

        // For French the texts are replaced and some font sizes set to fit; for any other language
        // the texts set on the components stay.
        Deactivate_All_Levels_Buttons();
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            m_would_you_mind.text = "Voudrais-tu prendre une minute pour évaluer notre jeu?";
            m_would_you_mind.fontSize = 64;
            m_yes_text.text = "Oui, je veux évaluer le jeu!";
            m_no_text.text = "Non, ne me le rappelle plus";
            m_no_text.fontSize = 43;
            m_maybe_text.text = "Peut-être plus tard";
            m_maybe_text.fontSize = 47;
        }
    }
    public void Yes_Button()
    {
        //si la personne dit oui, ne plus jamais afficher cette popup
        Between_Scene_Values.m_saved_data.m_play_popup_rate_us = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
        GetComponent<Animator>().SetTrigger("PopUp_Finish");
        Reactivate_All_Levels_Buttons();
        //goto rate us page, open link...
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("market://details?id=com.example.orbitgame");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_ID");
        }
    }
    public void No_Button()
    {
        //si la personne dit non, ne plus jamais afficher cette popup
        Between_Scene_Values.m_saved_data.m_play_popup_rate_us = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        GetComponent<Animator>().SetTrigger("PopUp_Finish");
        Reactivate_All_Levels_Buttons();
    }
    public void Maybe_Button()
    {
        GetComponent<Animator>().SetTrigger("PopUp_Finish");
        Reactivate_All_Levels_Buttons();
    }
    private void Deactivate_All_Levels_Buttons()
    {
        for (int i = 0; i < m_levels_buttons.Length; i++)
        {
            m_levels_buttons[i].interactable = false;
        }
    }
    private void Reactivate_All_Levels_Buttons()
    {
        for (int i = 0; i < m_levels_buttons.Length; i++)
        {
            m_levels_buttons[i].interactable = true;
        }
    }
}
