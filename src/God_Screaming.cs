using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class God_Screaming : MonoBehaviour
{
    /*dialogue qui s'affiche à l'écran*/
    public Dialogue       dialogue;
    public Text           dialogueText;

    public GameObject     m_God;                //prefab dieu
    public GameObject     m_Bubble;             //prefab bulle

    private Queue<string> sentences;            //list de sentences à afficher dans le dialogue

    /// <summary>
    /// Starts true so the first call dequeues a sentence.
    /// </summary>
    private bool          m_sentence_finished;  //extra sécurité pour ne pas forcer un double affichage de la sentences
    private string        m_initial_sentence;
    private int           m_sentence_index;

    public SceneFader     m_SceneFader;

    // Start is called before the first frame update
    void Start()
    {
        m_sentence_index = -1;
      
        // Unlike the other dialogues, this one has no saved flag and plays every time the scene
        // starts.
        sentences = new Queue<string>();

        m_sentence_finished = true;
        /*début dialogue*/
        StartDialogue(dialogue);
    }// Start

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


    public void DisplayNextSentence()
    {

        /*Longue phrase en cours, force l'affichage de la sentence*/
        if (m_sentence_finished == false)
        {
            // Skipping shows the full sentence but does not call EndDialogue. Only finished typing
            // or an emptied queue triggers it.
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;
            return;
        }

        // Once the last entry is shown, the next call schedules the scene load.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;    
        }

        dialogueText.text = sentences.Dequeue();
        // Adds 25 invisible tag characters (17 opening + 8 closing). The typing loop and
        // Rearrange_String depend on these counts.
        dialogueText.text = Add_Transparency(dialogueText.text);

        StopAllCoroutines();
        StartCoroutine(TypeSentence());
    }// DisplayNextSentence

    // transform la sentence pour ajotuer une couleur invisible
    string Add_Transparency(string p_string)
    {
        m_initial_sentence = p_string;

        string tmp = "<color=#00000000>";
        tmp += p_string;
        tmp += "</color>";

        return tmp;
    }//Add_transparency


    IEnumerator TypeSentence()
    {
        m_sentence_finished = false;

        m_sentence_index += 1;

        // Runs once per character of the sentence: length minus the 25 tag characters.
        for (int i = 0; i < dialogueText.text.Length - 25; i++)
        {
            Rearrange_String(i);
            // Scaled-time wait of about 24 characters per second. Typing stalls while
            // Time.timeScale is 0.
            yield return new WaitForSeconds(1.0f / 24.0f);

        }

        m_sentence_finished = true;

        // Only the last sentence, once fully typed, schedules the scene change.
        if (sentences.Count == 0)
            EndDialogue();

    }// TypeSentence

    // deplace le premier charactère à la position 'index'
    // Ajouter un charactère invisible pour ne pas avoir de petits mouvments aléatoires
    void Rearrange_String(int index)
    {
        // Moves the character after the 17-character tag in front of it, keeping the total length
        // unchanged.
        char    tmp  = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string tmp2 = string.Empty;
        tmp2 += tmp;
        dialogueText.text = dialogueText.text.Insert(index, tmp2);
        
    }// Rearrange_String

    void EndDialogue()
    {
        // Waits 1 second of scaled time so the last text stays readable before the fade.
        Invoke("LoadLevel", 1.0f);
    }//EndDialogue


    void LoadLevel()
    {
        // Only these four levels load a scene. Any other level leaves this scene as it is.
        if (Between_Scene_Values.m_saved_data.Get_Level() == (int)E.Level.Red_Arrow)
        {
            m_SceneFader.Load_Scene((int)E.Scene.Red_Arrow);
            return;
        }
        else if (Between_Scene_Values.m_saved_data.Get_Level() == (int)E.Level.Antimatter)
        {
            m_SceneFader.Load_Scene((int)E.Scene.Antimatter);
            return;
        }
        else if (Between_Scene_Values.m_saved_data.Get_Level() == (int)E.Level.Neutron_Star)
        {
            m_SceneFader.Load_Scene((int)E.Scene.Neutron_Star);
            return;
        }
        else if (Between_Scene_Values.m_saved_data.Get_Level() == (int)E.Level.Wormholes)
        {
            m_SceneFader.Load_Scene((int)E.Scene.Wormholes);
            return;
        }
    }//LoadLevel

}
