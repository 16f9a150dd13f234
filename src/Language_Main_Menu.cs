/*
 * Sets every main menu label for the saved language, with French strings for French and English
 * strings for any other value. updateLanguage runs once on Start and again whenever a language
 * checkbox is pressed. Both branches write the same set of fields, so a switch in either direction
 * fully overwrites the previous texts, sizes and offsets. After the texts change, each
 * Main_Menu_Buttons entry recomputes its size.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Main_Menu : MonoBehaviour {
    public Text m_Play;
    public Text m_Tutorial;
    public Text m_Credits;
    public Text m_Quit;

    public Text m_Controller;
    public Text m_Battery;
    public Text m_Language;
    public Text m_Language_2; // For Brasil and Japan
    public Text m_Sound;
    public Text m_Music;

    public Text m_Controller_Size;
    public Text m_Battery_Saving_Mode;

    public Text m_Back_1;
    public Text m_Back_2;
    public Text m_Back_3;
    public Text m_Back_4;
    public Text m_Back_5;
    public Text m_Back_6;

    public Text m_Rate_us;

    public Text m_more_levels_button;

    /// <summary>
    /// Each entry gets Set_Buttons_Sizes called at the end of updateLanguage.
    /// </summary>
    public Main_Menu_Buttons[] m_main_menu_buttons;

    // Hints
    public Text m_hint_button;
    public Text m_activate_hint;

    void Start() {
        updateLanguage();
    }

    public void updateLanguage() {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
            m_Play.text = "Jouer";

            m_Tutorial.text = "Tutoriel";

            m_Credits.text = "Crédits";
            // French moves this label 2 units up, and the English branch puts it back at zero, so
            // repeated switches never add up.
            m_Credits.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(0,2,0);

            m_Quit.text = "Quitter";

            m_Controller.text = "Contrôleur";
            m_Controller.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(0,2,0);

            m_Battery.text = "Batterie";

            m_Language.text = "Langue";
            m_Language_2.text = "Langue";

            m_Sound.text = "Son";

            m_Music.text = "Musique";

            m_Controller_Size.text = "Contrôleur";

            m_Battery_Saving_Mode.text = "Économie d'Énergie";

            m_Back_1.text = "Retour";
            m_Back_2.text = "Retour";
            m_Back_3.text = "Retour";
            m_Back_4.text = "Retour";
            m_Back_5.text = "Retour";
            m_Back_6.text = "Retour";

            m_Rate_us.text = "Évaluer!";

            m_more_levels_button.text = "plus de niveaux à venir!";
            m_more_levels_button.fontSize = 39;
            // sizeDelta is a struct, so it is read, changed and written back; the parent box is
            // 125 high in French and 150.3 in English, matching the smaller French font.
            Vector2 new_size = m_more_levels_button.transform.parent.GetComponent<RectTransform>().sizeDelta;
            new_size.y = 125;
            m_more_levels_button.transform.parent.GetComponent<RectTransform>().sizeDelta = new_size;

            // Hints
            m_hint_button.text = "Indices";
            // The hint label and its toggle text use smaller fonts in French (62 and 100) than in
            // English (73 and 115).
            m_hint_button.fontSize = 62;

            m_activate_hint.text = "Activer les indices";
            m_activate_hint.fontSize = 100;
        }
        else {
            m_Play.text = "Play";

            m_Tutorial.text = "Tutorial";

            m_Credits.text = "Credits";
            m_Credits.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(0, 0, 0);

            m_Quit.text = "Quit";

            m_Controller.text = "Controller";
            m_Controller.gameObject.GetComponent<RectTransform>().transform.localPosition = new Vector3(0, 0, 0);

            m_Battery.text = "Battery";

            m_Language.text = "Language";
            m_Language_2.text = "Language";

            m_Sound.text = "Sound";

            m_Music.text = "Music";

            m_Controller_Size.text = "Controller size";

            m_Battery_Saving_Mode.text = "Energy saving mode";

            m_Back_1.text = "Back";
            m_Back_2.text = "Back";
            m_Back_3.text = "Back";
            m_Back_4.text = "Back";
            m_Back_5.text = "Back";
            m_Back_6.text = "Back";

            m_Rate_us.text = "Rate us!";


            m_more_levels_button.text = "More levels are coming!";
            m_more_levels_button.fontSize = 46;
            Vector2 new_size = m_more_levels_button.transform.parent.GetComponent<RectTransform>().sizeDelta;
            new_size.y = 150.3f;
            m_more_levels_button.transform.parent.GetComponent<RectTransform>().sizeDelta = new_size;

            // Hints
            m_hint_button.text = "hints";
            m_hint_button.fontSize = 73;

            m_activate_hint.text = "activate hints";
            m_activate_hint.fontSize = 115;
        }


        // Runs after either branch, so button sizes are recalculated once the texts and fonts
        // above have changed.
        for (int i = 0; i < m_main_menu_buttons.Length; i++) {
            m_main_menu_buttons[i].Set_Buttons_Sizes();
        }
    }
}
