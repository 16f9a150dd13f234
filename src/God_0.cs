using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/*script de dieu dans main menu*/
public class God_0 : MonoBehaviour
{
    public Dialogue       dialogue;           //dialogue anglais
    public Dialogue       dialogue_francais;  //dialogue français
    public Text           dialogueText;       //texte s'affiche à l'écran
    public Animator       m_next_bubble_animator;//animator de bulle de dialogue à droite 
    public GameObject     m_God;              //prefab de dieu placé dans la scène
    public GameObject     m_Bubble;           //prefab de bulle de dialogue placé dans la scène         
    private Queue<string> sentences;          //Queue des sentences qui sont à afficher à l'écran
    
    private bool          m_sentence_finished;//true si TypeSentence coroutine est terminé
    private string        m_initial_sentence; //sentence avant l'addition de sa transparence
    /// <summary>
    /// Starts at -1 and is incremented per typed sentence.
    /// </summary>
    private int           m_sentence_index;   //index de la sentences qui s'affiche
  
    public Button         m_button_to_deactivate;
    public GameObject     m_back_button;
    public ScrollRect     m_scroll_rect;

    private Image m_God_Image;                //composant image de dieu placé dans la scène

    public AnimationCurve m_animation_curve;  //controle l'alpha de la couleur de dieu

    public GameObject     m_extend_vacation;
    // ==========================================================================

    /*dialogue francais si choisi dans Game Options*/ 
    /* Assigne les queues et affiche la première sentence*/
    void Start()
    {
        /*dialogue déjà fait, désactive le canvas de God*/
        if (Between_Scene_Values.m_saved_data.m_tutorial_0_played == 1)
        {
            transform.parent.gameObject.SetActive(false);
            return;
        }

        // Only the in-memory flag is set here. Nothing in this class saves it.
        Between_Scene_Values.m_saved_data.m_tutorial_0_played = 1;

        /*choisi le dialogue en français si choisi en français*/
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
            dialogue = dialogue_francais;

        /*get le composent image de dieu*/
        m_God_Image = m_God.GetComponent<Image>();

        /*Assigne l'indice de la sentence*/
        m_sentence_index = -1;
      
        /*Création de la queue des sentences*/
        sentences = new Queue<string>();
        // Keeps the "next" indicator off until the first sentence finishes typing.
        m_next_bubble_animator.SetBool("Setence_Finished", false);

        /*assigne le texte est fini*/
        m_sentence_finished = true;

        /*Désactive les boutons pour ne pas les intérragir avec*/
        Deactivate_Buttons();

        /*Fait apparaitre dieu puis lance le dialogue*/
        StartCoroutine(Fade_In());
    }//Start
    // ==========================================================================
    /*Désactive les biends pour ne pas intéragir avec*/
    void Deactivate_Buttons()
    {
        m_button_to_deactivate.interactable = false;

        // Disables the back button's scripts rather than hiding the object, so it stays visible
        // but does nothing.
        m_back_button.GetComponent<Back_Button>().enabled = false;

        m_back_button.GetComponent<Swap_Sprite_Button>().enabled = false;

        // Stops horizontal scrolling of the menu while the character talks.
        m_scroll_rect.horizontal = false;

        m_extend_vacation.GetComponent<Button>().interactable = false;

        m_extend_vacation.GetComponent<Image>().enabled = false;

        m_extend_vacation.GetComponent<Main_Menu_Buttons>().enabled = false;
    }


    // ==========================================================================
    /*Fade de la couleur de dieu selon la courbe d'animation*/
    IEnumerator Fade_In()
    {
        /*Assigne le temps de disparition totale*/
        float time_to_fade = 1.0f;
        // Counts down from 1 with unscaled time. The alpha comes from the curve at the remaining
        // time, so the curve's shape sets how the character fades in.
        float timer = time_to_fade;

        /*Assigne la couleur de dieu*/
        Color actualColor = m_God_Image.color;

        m_Bubble.SetActive(false);

        /*Change l'alpha de dieu petit à petit*/
        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            actualColor.a = m_animation_curve.Evaluate(timer);
            m_God_Image.color = actualColor;

            yield return null;
        }

        // The bubble is shown again only after the fade loop ends.
        m_Bubble.SetActive(true);
        /*Début du tutorial zero*/
        StartDialogue(dialogue);
    }// Fade_In
    // ==========================================================================   
    /*Assigne les sentences à afficher lors du tutorial*/
    public void StartDialogue(Dialogue dialogue)
    {
        m_God.SetActive(true);
        m_Bubble.SetActive(true);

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
            // A click while typing shows the whole sentence. The next click advances.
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

        // The 17-character opening tag and 8-character closing tag make a 25-character overhead.
        // TypeSentence and Rearrange_String depend on it.
        dialogueText.text = Add_Transparency(dialogueText.text);

       
        m_next_bubble_animator.SetBool("Setence_Finished", false);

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

        string tmp = "<color=#00000000>";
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
            // About 30 characters per second in real time, unaffected by Time.timeScale.
            yield return new WaitForSecondsRealtime(1.0f / 30.0f);
        }
        
        Display_Flashing_arrow();

        m_sentence_finished = true;
    }// TypeSentence

    // ==========================================================================
    /*fait l'animation de droite*/
    void Display_Flashing_arrow()
    {
        m_next_bubble_animator.SetBool("Setence_Finished", true);
    }

    // ==========================================================================
    /*Déplace le premier charactère de la string à la position 'index', l'empêche d'avancer seul, ATTENTION rajouter une couleur '<color=#00000000>'*/
    void Rearrange_String(int index)
    {
        // Takes the first still-hidden character at 17 + index and inserts it before the opening
        // tag, making it visible without changing the text length.
        char tmp = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string tmp2 = string.Empty;
        tmp2 += tmp;
        dialogueText.text = dialogueText.text.Insert(index, tmp2);
    }// Rearrange_String

    // ==========================================================================
    /*Fin des dialogues : cache la bulle et charge la scène suivante*/
    void EndDialogue()
    {
        m_Bubble.SetActive(false);
        // Uses whatever SceneFader is found first in the scene.
        FindObjectOfType<SceneFader>().Load_Scene((int)E.Scene.Vacation_Time_Extended);
    }//EndDialogue
}//God_0
