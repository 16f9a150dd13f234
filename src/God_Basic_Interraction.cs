using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*script de dieu en générale: utiliser pour le multiple tutorial en game*/
public class God_Basic_Interraction : MonoBehaviour
{
    /// <summary>
    /// Picks which saved flag guards this dialogue. Vacation_Extented and You_Wont_Believe_This
    /// also leave the controls unlocked.
    /// </summary>
    public enum Tutorial    { Red_Arrow, Antimatter, Neutron_Star, Wormholes, Blackholes, Vacation_Extented, You_Wont_Believe_This };

    public Dialogue       dialogue;            //dialogue anglais
    public Dialogue       dialogue_francais;   //dialogue français
    public Text           dialogueText;        //texte s'affiche à l'écran
    public Animator       m_next_bubble_animator;//animator de bulle de dialogue à droite 
    public GameObject     m_God;               //prefab de dieu placé dans la scène
    public GameObject     m_Bubble;            //prefab de bulle de dialogue placé dans la scène
    private Queue<string> sentences;           //Queue des sentences qui sont à afficher à l'écran
    
    private bool          m_sentence_finished; //true si TypeSentence coroutine est terminé
    private string        m_initial_sentence;  //sentence avant l'addition de sa transparence
    private int           m_sentence_index;    //index de la sentences qui s'affiche

    private Image m_God_Image;                 //composant image de dieu placé dans la scène

    public AnimationCurve m_animation_curve;   //controle l'alpha de la couleur de dieu

    /// <summary>
    /// Assigned only in Deactivate_Buttons. Reactivate_Buttons must only follow it, which is why
    /// Start and Fade_Out share the same tutorial check.
    /// </summary>
    GameObject m_Force_Controller;             //objet qui contient les boutous du force controller

    public GameObject m_Back_Button;
    public Button     m_Start_Button;
    public Button     m_Stop_Button;    
    /// <summary>
    /// Optional. If it is set, StartDialogue hides it.
    /// </summary>
    public GameObject m_God_You_Wont_Believe_This;//Scene en casde, si efface la scène de côté du dialogue, la remettre
    // ==========================================================================

    /*Au début du game, dit au joueur de bouger la souris pour pouvoir jouer*/
    /*à la mort, conseil de ne pas toucher au sliders lors du prochain run*/
    /* Assigne les queues et affiche la première sentence*/
    public Tutorial m_tutorial;
    void Start()
    {
        /*kill script si déjà joué*/
        if (Check_If_Already_Played() == true)
            return;

        /*choisi le dialogue en français si choisi en français*/
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
            dialogue = dialogue_francais;

        /*get le composent image de dieu*/
        m_God_Image = m_God.GetComponent<Image>();

        m_sentence_index = -1;

        /*Création de la queue des sentences*/
        sentences = new Queue<string>();
        m_next_bubble_animator.SetBool("Setence_Finished", false);

        /*assigne le texte est fini*/
        m_sentence_finished = true;


        /*Désactive les objets pour ne pas les intéragir avec*/
        if (m_tutorial != Tutorial.Vacation_Extented && m_tutorial != Tutorial.You_Wont_Believe_This)
        {
            Deactivate_Buttons();
        }
       

        /*Début du tutorial à convainquer*/
        StartDialogue(dialogue);
    }//Start
    // ==========================================================================
    void Deactivate_Buttons()
    {
        // Found by name, so the canvas must be active and named exactly this at Start.
        m_Force_Controller = GameObject.Find("Force Controller Canvas");
        m_Force_Controller.SetActive(false);

        // The back, start and stop references are optional per scene. Null ones are skipped.
        if(m_Back_Button != null)
        {
            m_Back_Button.SetActive(false);
        }

        if (m_Start_Button != null)
        {
            m_Start_Button.interactable = false;
        }
       
        if (m_Stop_Button != null)
        {
            m_Stop_Button.interactable = false;
        }
    }//Deactivate_Buttons
    // ==========================================================================
    void Reactivate_Buttons()
    {
        m_Force_Controller.SetActive(true);

        if (m_Back_Button != null)
        {
            m_Back_Button.SetActive(true);
        }

        if (m_Start_Button != null)
        {
            m_Start_Button.interactable = true;
        }

        if (m_Stop_Button != null)
        {
            m_Stop_Button.interactable = true;
        }
    }//Reactivate_Buttons
    // ==========================================================================
    bool Check_If_Already_Played()
    {
        switch (m_tutorial)
        {
            case Tutorial.Red_Arrow:
                return Check_If_Tutorial_2_Played();

            case Tutorial.Antimatter:
                return Check_If_Tutorial_3_Played();

            case Tutorial.Neutron_Star:
                return Check_If_Tutorial_4_Played();

            case Tutorial.Wormholes:
                return Check_If_Tutorial_5_Played();

            case Tutorial.Blackholes:
                return Check_If_Tutorial_6_Played();

            case Tutorial.You_Wont_Believe_This:
                return Check_If_You_Wont_Believe_This_Played();

            // This one always plays and never saves a flag.
            case Tutorial.Vacation_Extented:
                return false;

            default:
                // Only reached for an enum value outside the listed cases. The dialogue then
                // plays.
                Debug.Log("Erreur, m_tutorial n'a pas été trouvé");
                return false;
        }
    }//Check_If_Tutorial_Played

    // ==========================================================================
    bool Check_If_Tutorial_2_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_2_played == 1)
        {
            // Hides the whole dialogue canvas, not only this script.
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_tutorial_2_played = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_tutorial_2_played
    // ==========================================================================
    bool Check_If_Tutorial_3_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_3_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_tutorial_3_played = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_tutorial_3_played
     // ==========================================================================
    bool Check_If_Tutorial_4_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_4_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_tutorial_4_played = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_tutorial_4_played
    // ==========================================================================
    bool Check_If_Tutorial_5_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_5_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_tutorial_5_played = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_tutorial_5_played
    // ==========================================================================
    bool Check_If_Tutorial_6_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_6_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_tutorial_6_played = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_tutorial_6
    // ==========================================================================
    bool Check_If_You_Wont_Believe_This_Played()
    {
        /*Tutorial déjà fait, désactive le script*/
        if (Between_Scene_Values.m_saved_data.m_God_you_wont_believe_this == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return true;
        }


        /*boucle vers la prochaine fois*/
        Between_Scene_Values.m_saved_data.m_God_you_wont_believe_this = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);

        return false;
    }//Check_if_you_wont_believe_this_played
     // ==========================================================================
     /*Assigne les sentences à afficher lors du tutorial*/
     public void StartDialogue(Dialogue dialogue)
    {
        m_God.SetActive(true);
        m_Bubble.SetActive(true);

        // This object is hidden whenever a dialogue starts here.
        if (m_God_You_Wont_Believe_This != null)
        {
            m_God_You_Wont_Believe_This.SetActive(false);
        }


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
            // A click while typing completes the sentence. Only the next click advances.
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

        // Wrapping the sentence in an invisible color keeps its final layout while letters appear.
        // The tags add 17 + 8 = 25 characters.
        dialogueText.text = Add_Transparency(dialogueText.text);

      
        m_next_bubble_animator.SetBool("Setence_Finished", false);

        // Stops the previous typing so only one coroutine edits the text.
        StopAllCoroutines();
        /*TypeSentence rajoute les caractères 1 à 1*/
        StartCoroutine(TypeSentence());
    }// DisplayNextSentence

    // ==========================================================================
    /*Remplace les charactères visibles de la sentence par la même chaine avec une couleur invisble*/
    string Add_Transparency(string p_string)
    {
        /*assigne la sentence */
        m_initial_sentence = p_string;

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

        /*Rajout chaque charactère invisble un à un par des charactères visble*/
        for (int i = 0; i < dialogueText.text.Length - 25; i++)
        {
            Rearrange_String(i);
            // Realtime wait of about 30 characters per second, so typing continues while paused.
            yield return new WaitForSecondsRealtime(1.0f / 30.0f);
        }

        /*Affiche les flèches à droite*/
        Display_Flashing_arrow();

        m_sentence_finished = true;
    }// TypeSentence
    // ==========================================================================
    /*Display les animations de droite*/
    void Display_Flashing_arrow()
    {
        m_next_bubble_animator.SetBool("Setence_Finished", true);
    }
    // ==========================================================================
    /*Déplace le premier charactère de la string à la position 'index', l'empêche d'avancer seul, ATTENTION rajouter une couleur '<color=#00000000>'*/
    void Rearrange_String(int index)
    {
        // Moves the character after the 17-character tag to position index, in front of the tag.
        // The length stays the same.
        char tmp = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string tmp2 = string.Empty;
        tmp2 += tmp;
        dialogueText.text = dialogueText.text.Insert(index, tmp2);
    }// Rearrange_String
    // ==========================================================================
    /*Fin des dialogues : Lance la coroutine qui disparait l'image*/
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
        // Counts down 1 second of unscaled time. The curve turns the remaining time into alpha.
        float timer = time_to_fade;

        /*Assigne la couleur de dieu*/
        Color actualColor = m_God_Image.color;

        /*Désactive la bulle de dialogue*/
        m_Bubble.SetActive(false);

        /*Disparait dieu petit à petit*/
        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            actualColor.a = m_animation_curve.Evaluate(timer);
            m_God_Image.color = actualColor;
            yield return null;
        }

        /*Désactive le context de dieu*/
        transform.parent.gameObject.SetActive(false);

        // Must match the check in Start. m_Force_Controller is only set when Deactivate_Buttons
        // ran.
        if (m_tutorial != Tutorial.Vacation_Extented && m_tutorial != Tutorial.You_Wont_Believe_This)
        {
            Reactivate_Buttons();
        }
    }// Fade_Out
}//God_Basic_Interraction
