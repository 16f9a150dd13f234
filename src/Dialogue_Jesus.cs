/*
 * Runs a typewriter dialogue in a speech bubble. StartDialogue queues the sentences, and each
 * DisplayNextSentence press reveals the next one letter by letter, or finishes one still typing.
 * After the last sentence the character image fades out, the parent panel is hidden and the level
 * hints are re-enabled. All timing uses unscaled time, so it ignores Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogue_Jesus : MonoBehaviour
{
    public Dialogue dialogue;
    public Dialogue dialogue_francais;
    public Text dialogueText;

    public Animator m_next_bubble_animator;
    public GameObject m_God;
    public GameObject m_Bubble;

    private Queue<string> sentences;

    private bool m_sentence_finished;

    private string m_initial_sentence;

    private int m_sentence_index;

    private Image m_God_Image;

    public AnimationCurve m_animation_curve;

    public GameObject m_Back_Button;
    public Button m_Start_Button;
    public Button m_Stop_Button;

    public Hints_Level_1 m_Hint_Script;

    // Use this for initialization
    void Start()
    {

        // The French dialogue replaces the default one when the saved language is French.
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            dialogue = dialogue_francais;
        }

        m_God_Image = m_God.GetComponent<Image>();

        m_sentence_index = -1;

        sentences = new Queue<string>();

        m_next_bubble_animator.SetBool("Setence_Finished", false);
        // Starts as finished, so the first DisplayNextSentence dequeues a sentence instead of
        // completing one.
        m_sentence_finished = true;

        StartDialogue(dialogue);
    }

    void Reactivate_Buttons()
    {
        m_Hint_Script.Reactivate_Objects();
        m_Hint_Script.gameObject.SetActive(true);


    }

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
    }

    public void DisplayNextSentence()
    {
        // A press during typing shows the whole sentence and the arrow at once, without advancing.
        if (!m_sentence_finished)
        {
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;
            Display_Flashing_arrow();
            return;
        }

        // Once the final sentence has been typed, the next press fades the dialogue out.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }

        dialogueText.text = sentences.Dequeue();

        dialogueText.text = Add_Transparency(dialogueText.text);

        m_next_bubble_animator.SetBool("Setence_Finished", false);

        StopAllCoroutines();
        StartCoroutine(TypeSentence());
    }

    string Add_Transparency(string p_string)
    {
        m_initial_sentence = p_string;

        // Wraps the sentence in a fully transparent rich-text color tag: 17 characters before the
        // sentence and 8 after, 25 in all.
        string string_result = "<color=#00000000>";
        string_result += p_string;
        string_result += "</color>";

        return string_result;
    }

    IEnumerator TypeSentence()
    {
        m_sentence_finished = false;

        m_sentence_index++;

        // Runs once per sentence character, at 30 per second. For "Hi", step 0 moves 'H' from
        // index 17 to 0 and step 1 moves 'i' from 18 to 1, leaving both letters visible in front
        // of an empty tag.
        for (int i = 0; i < dialogueText.text.Length - 25; i++)
        {
            Rearrange_String(i);
            yield return new WaitForSecondsRealtime(1.0f / 30.0f);
        }

        Display_Flashing_arrow();
        m_sentence_finished = true;
    }

    void Display_Flashing_arrow()
    {
        m_next_bubble_animator.SetBool("Setence_Finished", true);
    }

    void Rearrange_String(int index)
    {
        char c = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string s = string.Empty;
        s += (c);
        dialogueText.text = dialogueText.text.Insert(index, s);
    }

    void EndDialogue()
    {
        StartCoroutine(Fade_Out());
    }

    IEnumerator Fade_Out()
    {
        float time_to_fade = 1.0f;
        float timer = time_to_fade;

        Color actualColor = m_God_Image.color;

        m_Bubble.SetActive(false);

        // Alpha follows the animation curve at the remaining time, counting down from 1 s to 0.
        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            actualColor.a = m_animation_curve.Evaluate(timer);

            m_God_Image.color = actualColor;

            yield return null;
        }

        // Hides the whole dialogue panel, then hands control back to the hint script.
        this.transform.parent.gameObject.SetActive(false);

        Reactivate_Buttons();

    }
}
