using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/*gère les dialogues du tutoriel*/
public class DialogueManager : MonoBehaviour
{
    /// <summary>
    /// Chosen in Start when the saved language is 2; this field is then replaced by the French
    /// dialogue.
    /// </summary>
    public Dialogue       dialogue;         //dialogue anglais
    public Dialogue       dialogue_francais;//dialogue français
    public Text           dialogueText;     //texte s'affiche à l'écran
    public Animator       m_next_bubble_animator;//animator de bulle de dialogue à droite 
    public GameObject     m_God;            //prefab de dieu placé dans la scène
    public GameObject     m_Bubble;         //prefab de bulle de dialogue placé dans la scène

    private Image m_God_Image;                  //composant image de dieu placé dans la scène

    public AnimationCurve m_animation_curve;    //controle l'alpha de la couleur de dieu

    /// <summary>
    /// Holds the remaining sentences in the order given by Dialogue.sentences. When the last one is
    /// dequeued, the dialogue ends without typing that sentence.
    /// </summary>
    private Queue<string> sentences;            //Queue des sentences qui sont à afficher à l'écran
    /// <summary>
    /// Starts true so that the first DisplayNextSentence dequeues a sentence instead of taking the
    /// skip-typing branch.
    /// </summary>
    private bool          m_sentence_finished;  //true si TypeSentence coroutine est terminé
    /// <summary>
    /// The sentence with no color tag. The skip branches copy it back to show the whole sentence at
    /// once.
    /// </summary>
    private string        m_initial_sentence;   //sentence avant l'addition de sa transparence

    public GameObject     m_back_button;
    public Button         m_start_button;
    public Button         m_stop_button;
    public GameObject     m_content_gameObject;
    Button[]              m_camera_buttons;

    My_Button[]           m_force_controller_buttons;

    public Circle         m_adjustable_circle;

    public GameObject m_tutorial_arrow;
    public GameObject m_tutorial_arrow_earth;
    public GameObject m_tutorial_arrow_highlight;
    public GameObject m_tutorial_arrow_slider;
    public GameObject m_tutorial_arrow_circle;

    public Slider m_slider;
   
    GameObject m_Small_Force_Controller;


    /// <summary>
    /// Counts typed sentences. It starts at -1 and TypeSentence increments it, so the first typed
    /// sentence is 0. The step indices below are compared against this value.
    /// </summary>
    int m_sentence_index;
    int m_resume_time_index;
    int m_drag_cricle_index;
    int m_earth_buttons_index;
    int m_tutorial_arrow_highlight_index;
    int m_slider_index;

    Vector3 m_initial_circle_position;
    bool    m_check_for_circle_movement;


    SideMenu m_SideMenu_script;

    public Text m_GameOver_text;
    Color m_Init_GameOver_text_color;


    // ==========================================================================

    /* Assigne les queues et affiche la première sentence*/
    void Start()
    {
        /*Tutorial déjà fait, désactive le canva de tutorial*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_1_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return;
        }

        /*disable le flag pour ne pas rejou le tutorial*/
        Between_Scene_Values.m_saved_data.m_tutorial_1_played = 1;
        // The flag is saved before the tutorial plays. Leaving the scene partway through therefore
        // still counts the tutorial as played.
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        /*choisi la langue du tutoriel*/
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
            dialogue = dialogue_francais;

        /*get le component image de dieu*/
        m_God_Image = m_God.GetComponent<Image>();

        /*Trouve le texte de gameover et sa couleur*/
        m_Init_GameOver_text_color = m_GameOver_text.color;
      
        /*trouve le canvas du force controller*/
        m_Small_Force_Controller = GameObject.Find("Force Controller Canvas");

        /*trouve le script du tabbed menu*/
        m_SideMenu_script = FindObjectOfType<SideMenu>();

        /*Assigne les indices*/
        m_sentence_index     = -1;


        /*Création de la queue des sentences*/
        sentences = new Queue<string>();

        /*assigne le texte est fini*/
        m_sentence_finished = true;

        /*trouve les bouttons du tutorial*/
        Set_Buttons();

        /*Désactivie plusieurs objets pour ne pas intéragir avec*/
        Deactivate_Objects();

        // These sentence indices block normal clicking. Only ForceDisplayNextSentence moves past
        // them, once the player does the action that sentence asks for.
        m_resume_time_index = 1;
        m_drag_cricle_index = 7;
        m_earth_buttons_index = 10;

        // This index only shows the highlight arrow. It does not block advancing.
        m_tutorial_arrow_highlight_index = 13;
        m_slider_index = 15;

        // Update compares the circle against this start position to detect the drag.
        m_initial_circle_position = m_adjustable_circle.transform.position;
        // Parenting the arrow to the circle makes it follow the circle while the player drags it.
        m_tutorial_arrow_circle.transform.SetParent(m_adjustable_circle.transform);
        
        /*Début du tutorial*/
        StartDialogue(dialogue);
    }//Start

    // ==========================================================================
    private void Update()
    {
        // Set only by Tutorial_Event_Drag_Circle and cleared on the first move, so the circle step
        // advances once.
        if (m_check_for_circle_movement == true)
        {
            // The circle must move at least 1 world unit from where it started the scene. Smaller
            // jitter does not advance the step.
            if ((m_adjustable_circle.transform.position - m_initial_circle_position).magnitude >= 1.0f)
            {
                m_check_for_circle_movement = false;
                m_tutorial_arrow_circle.SetActive(false);
                ForceDisplayNextSentence();
            }
        }

        // This is polled every frame while on the earth step. ForceDisplayNextSentence starts
        // TypeSentence, which increments the index before its first yield, so the next frame no
        // longer matches and the step does not advance twice.
        if (m_sentence_index == m_earth_buttons_index)
        {
            // Selection index 1 is treated as the player having pressed the earth button.
            if (m_SideMenu_script.Get_Selection_Index() == 1)
            {
                m_tutorial_arrow_earth.SetActive(false);
                ForceDisplayNextSentence();
            }
        }

        if (m_sentence_index == m_slider_index)
        {
            // Any slider value other than exactly 1.0 counts as the player having touched it.
            if (m_slider.value != 1.0f)
            {
                m_tutorial_arrow_slider.SetActive(false);
                ForceDisplayNextSentence();
            }
        }
    }
    // ==========================================================================
    public void Deactivate_Tutorial_Arrow()
    {
        m_tutorial_arrow.SetActive(false);
    }
    // ==========================================================================
    /*Désactive les elements cliquable*/
    void Deactivate_Objects()
    {
        // The back button follows the flag carried between scenes. Reactivate_Objects later always
        // shows it.
        if(Between_Scene_Values.m_back_button_active == false)
        {
            m_back_button.SetActive(false);
        }
        else
        {
            m_back_button.SetActive(true);
        }
      

        m_start_button.interactable = false;
        m_stop_button.interactable = false;

        // Every Button under m_content_gameObject is locked, not only the earth ones.
        for (int i = 0; i < m_camera_buttons.Length; i++)
        {
            m_camera_buttons[i].interactable = false;
        }

        // Hidden here and shown again only at the end of Fade_Out.
        m_Small_Force_Controller.SetActive(false); 

        m_adjustable_circle.m_interactable = false;

        m_slider.interactable = false;
    }// Deactivate_Objects
    // ==========================================================================
    /*réactive les elements cliquable*/
    void Reactivate_Objects()
    {
        m_back_button.SetActive(true);

        m_start_button.interactable = true;
        m_stop_button.interactable  = true;

        for (int i = 0; i < m_camera_buttons.Length; i++)
        {
            m_camera_buttons[i].interactable = true;
        }

        m_adjustable_circle.m_interactable = true;

        m_slider.interactable = true;
    }// Reactivate_Objects
    // ==========================================================================
    /*trouve la liste des bouttons pour pouvoir les reactiver après la fin du Tutorial*/
    void Set_Buttons()
    {
        // Collected once so that the same array can be locked and unlocked later. Buttons added
        // under the content object afterwards are not included.
        m_camera_buttons = m_content_gameObject.GetComponentsInChildren<Button>();
        m_force_controller_buttons = FindObjectsOfType<My_Button>();

        // Only logged. Execution continues with whatever count was found.
        if (m_force_controller_buttons.Length != 4)
        {
            Debug.Log("Erreur : m_force_controller_buttons != 4, = " + m_force_controller_buttons.Length);
        }

    }// Set_Buttons
    // ==========================================================================
    /*Assigne les sentences à afficher lors du tutorial*/
    public void StartDialogue(Dialogue dialogue )
    {
        m_God.SetActive(true);
        m_Bubble.SetActive(true);

        // Clearing first lets StartDialogue be called again without leftover sentences from an
        // earlier dialogue.
        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        
        DisplayNextSentence();
    }// StartDialogue
    // ==========================================================================
    /*Affiche le texte de la prochaine sentence à partir de la queue des sentences*/
    public void DisplayNextSentence()
    {
        /*Longue phrase en cours, FORCE l'affichage de la sentence*/
        if (m_sentence_finished == false)
        {
            // A second click while typing shows the full sentence instead of skipping it. The step
            // events are run here too, because the stopped coroutine never reaches its own call to
            // Check_For_Special_Events.
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;

            Display_Flashing_arrow();
            Check_For_Special_Events();
            return;
        }

        /*empêche le passage à la prochaine sentence*/
        if (m_sentence_index == m_resume_time_index || m_sentence_index == m_drag_cricle_index || m_sentence_index == m_earth_buttons_index || m_sentence_index == m_slider_index)
        {
            return;
        }

        /*Si plus de sentence, met fin au dialogues*/
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        /*Assigne la prochaine sentence de la queue des sentences*/
        dialogueText.text = sentences.Dequeue();

        // Wraps the sentence in a fully transparent color tag. The whole text then takes its final
        // layout from the start and the lines do not reflow while letters appear.
        dialogueText.text = Add_Transparency(dialogueText.text);

        m_next_bubble_animator.SetBool("Setence_Finished", false);

        // Stops any earlier typing so that two coroutines never rearrange the same text.
        StopAllCoroutines();
        /*TypeSentence rajoute les caractères 1 à 1*/
        StartCoroutine(TypeSentence());
    }// DisplayNextSentence
    // ==========================================================================
    /*Affiche le texte dune sentence, en forçant l'affichage (Passer le typesentence)*/
    public void ForceDisplayNextSentence()
    {

        /*Longue phrase en cours, FORCE l'affichage de la sentence*/
        if (m_sentence_finished == false)
        {
            // Same skip as DisplayNextSentence, but without Check_For_Special_Events. A forced
            // skip on an action step therefore does not set that step's event up again.
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;

            Display_Flashing_arrow();
            return;
        }

        /*Si plus de sentence, met fin au dialogues*/
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        /*Assigne la prochaine sentence de la queue des sentences*/
        dialogueText.text = sentences.Dequeue();

        dialogueText.text = Add_Transparency(dialogueText.text);

        m_next_bubble_animator.SetBool("Setence_Finished", false);

        StopAllCoroutines();
        /*TypeSentence rajoute les caractères 1 à 1*/
        StartCoroutine(TypeSentence());
    }// ForceDisplayNextSentence
     // ==========================================================================
    /*Remplace les charactères visibles de la sentence par la même chaine avec une couleur invisble*/
    string Add_Transparency(string p_string)
    {
        /*assigne la sentence */
        m_initial_sentence = p_string;

        // The opening tag is 17 characters and "</color>" is 8, so 25 in total. Rearrange_String
        // and the typing loop rely on the 17 and the 25.
        string tmp = "<color=#00000000>" ;
        tmp += p_string;
        tmp += "</color>";

        return tmp;
    }//Add_transparency
   
    // ==========================================================================
    /*coroutine qui remplace les charactères invisble un à un par des charactères visble*/
    IEnumerator TypeSentence()
    {
        m_sentence_finished = false;
        m_sentence_index += 1;

        // The sentence is still typing, so this hides the highlight arrow until typing finishes.
        Check_For_Flashing_Circle();

        /*Rajout chaque charactère invisble un à un par des charactères visble*/
        for (int i = 0; i < dialogueText.text.Length - 25; i++)
        {
            Rearrange_String(i);
            // Realtime wait of about 30 characters per second. Typing still runs when
            // Time.timeScale is 0.
            yield return new WaitForSecondsRealtime(1.0f / 30.0f);
        }

        Display_Flashing_arrow();

        m_sentence_finished = true;
  
        // Events start only once the sentence is fully shown.
        Check_For_Special_Events();
    }// TypeSentence
    // ==========================================================================
    /*Déplace le premier charactère de la string à la position 'index', l'empêche d'avancer seul, ATTENTION rajouter une couleur '<color=#00000000>'*/
    void Rearrange_String(int index)
    {
        // Moves the first hidden character, just after the 17-character tag, to position index in
        // front of the tag. For "Hi": step 0 gives "H<color=#00000000>i</color>" and step 1 gives
        // "Hi<color=#00000000></color>". The length never changes.
        char tmp = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string tmp2 = string.Empty;
        tmp2 += tmp;
        dialogueText.text = dialogueText.text.Insert(index, tmp2);
    }// Rearrange_String
    // ==========================================================================
    void Display_Flashing_arrow()
    {
        /*Display arrow*/
        if(m_sentence_index == m_resume_time_index || m_sentence_index == m_drag_cricle_index || m_sentence_index == m_earth_buttons_index || m_sentence_index == m_slider_index)
        {
            // Action steps keep the "next" indicator off because clicking cannot advance them.
            m_next_bubble_animator.SetBool("Setence_Finished", false);
        }
        /*Display next*/
        else
        {
            m_next_bubble_animator.SetBool("Setence_Finished", true);
        }
    }
    // ==========================================================================
    /*Fin des dialogues : Lance la coroutine qui disparait les images*/
    void EndDialogue()
    {
        StartCoroutine(Fade_Out());
    }//EndDialogue
    // ==========================================================================
    /*Disparait dieu et la bulle de dialogue*/
    IEnumerator Fade_Out()
    {
        /*Assigne le temps de disparition totale*/
        float time_to_fade = 1.0f;
        // The timer counts down from 1 to 0, and the curve maps the remaining time to alpha.
        // Unscaled time lets the fade run while the game is paused.
        float timer = time_to_fade;

        /*Assigne la couleur de dieu*/
        Color actualColor = m_God_Image.color;

        /*Désactive la bulle de dialogue*/
        m_Bubble.SetActive(false);

        /*Disparait dieu petit à petit*/
        while (timer > 0)
        {
            // The last frame can push the timer below 0. The curve is then evaluated there once.
            timer -= Time.unscaledDeltaTime;
            actualColor.a = m_animation_curve.Evaluate(timer);
            m_God_Image.color = actualColor;
            yield return null;
        }

        /*réactive les boutons cliquable de l'interface*/
        Reactivate_Objects();

        m_Small_Force_Controller.SetActive(true);

        /*Désactive le context de dieu*/
        transform.parent.gameObject.SetActive(false);
    }// Fade_Out
    // ==========================================================================
    /*Check que si la sentence a un event qui lui est donner*/
    void Check_For_Special_Events()
    {
        if(m_sentence_index == m_resume_time_index)
        {
            // This call and the two below are one-shot setups run when the sentence finishes.
            // Update then watches for the action.
            Tutorial_Event_Resume_Time_1_of_3();
        }
        else if(m_sentence_index == m_drag_cricle_index)
        {
            Tutorial_Event_Drag_Circle();
        }
        else if (m_sentence_index == m_earth_buttons_index)
        {
            Tutorial_Event_Press_Earth_Button();
        }
        else if (m_sentence_index == m_slider_index)
        {
            m_tutorial_arrow_slider.SetActive(true);
            m_slider.interactable = true;
        }
        
        // Run after the step events so the highlight is shown exactly when sentence 13 has
        // finished typing.
        Check_For_Flashing_Circle();
      
    }//Check_For_Special_Events
    // ==========================================================================
    /*Appelé à la sentence 'Resume time'*/
    public void Tutorial_Event_Resume_Time_1_of_3()
    {
        // All three resume-time events are public. Each one only acts while on the resume-time
        // sentence, so calls at other times are ignored.
        if (m_sentence_index == m_resume_time_index)
        {
            m_start_button.interactable = true;
            m_tutorial_arrow.SetActive(true);
        }
    }//Tutorial_Event_Resume_Time
    // ==========================================================================
    public void Tutorial_Event_Resume_Time_2_of_3()
    {
        if (m_sentence_index == m_resume_time_index)
        {
            // Hides the game-over text during this step by setting the stored color's alpha to 0.
            m_Init_GameOver_text_color.a = 0.0f;
            m_GameOver_text.color = m_Init_GameOver_text_color;

            m_tutorial_arrow.SetActive(false);
        }
    }
    // ==========================================================================
    public void Tutorial_Event_Resume_Time_3_of_3()
    {
        if (m_sentence_index == m_resume_time_index)
        {
            // Restores full alpha on the stored color before leaving the step.
            m_Init_GameOver_text_color.a = 1.0f;
            m_GameOver_text.color = m_Init_GameOver_text_color;

            // Advances first and then locks the controls again. Typing the next sentence does not
            // depend on the locked buttons.
            ForceDisplayNextSentence();
            Deactivate_Objects();

        }
    }
    // ==========================================================================
    void Tutorial_Event_Drag_Circle()
    {
        // Only the circle is unlocked. Update watches m_check_for_circle_movement to detect the
        // drag.
        m_adjustable_circle.m_interactable = true;
        m_check_for_circle_movement = true;

        m_tutorial_arrow_circle.SetActive(true);
    }// Tutorial_Event_Drag_Circle
    // ==========================================================================
    /*Appelé à la sentence 'Earth buttons'*/
    void Tutorial_Event_Press_Earth_Button()
    {
        // Unlocks every collected button. The earth arrow is shown on each pass, and one pass is
        // enough.
        for (int i = 0; i < m_camera_buttons.Length; i++)
        {
            m_camera_buttons[i].interactable = true;
            m_tutorial_arrow_earth.SetActive(true);
        }
    }//Tutorial_Event_Earth_Buttons
    // ==========================================================================
    void Check_For_Flashing_Circle()
    {
        /*Display arrow*/
        if (m_sentence_index == m_tutorial_arrow_highlight_index && m_sentence_finished == true)
        {
            m_tutorial_arrow_highlight.SetActive(true);
        }
        /*Display next*/
        else
        {
            m_tutorial_arrow_highlight.SetActive(false);
        }
    }
}//DialogueManager
