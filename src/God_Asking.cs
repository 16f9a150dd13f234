/*
 * Runs a tap-through dialogue. StartDialogue queues the sentences and shows the first one. Each
 * later DisplayNextSentence call either finishes the sentence being typed or starts typing the
 * next. Typing wraps a sentence in a colour tag and moves one character per tick out in front of
 * the tag. After the last sentence, the next call fades the speaker image out, reactivates the
 * star buttons and disables the parent object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class God_Asking : MonoBehaviour {
    public Dialogue dialogue;
    public Text dialogueText;
    private Queue<string> sentences;

    public Animator m_next_bubble_animator;
    bool m_sentence_finished;
    string m_initial_sentence;
    int m_sentence_index;
    public GameObject m_God;
    public GameObject m_Bubble;
    public Number_of_Stars m_Number_of_Stars_script;
    Image God_Image;
    public AnimationCurve m_animation_curve;

    // Use this for initialization
    void Start () {

        m_sentence_index = -1;

        sentences = new Queue<string> ();
        m_next_bubble_animator.SetBool ("Setence_Finished", false);
        // Starts true so the first DisplayNextSentence dequeues a sentence instead of taking the
        // skip branch.
        m_sentence_finished = true;
        God_Image = m_God.GetComponent<Image> ();
        StartDialogue (dialogue);
    }

    public void StartDialogue (Dialogue dialogue) {
        m_God.SetActive (true);
        m_Bubble.SetActive (true);

        sentences.Clear ();

        foreach (string sentence in dialogue.sentences) {
            sentences.Enqueue (sentence);
        }

        DisplayNextSentence ();
    }
 
    public void DisplayNextSentence () {
        // A tap during typing shows the untagged sentence at once and stops the typing coroutine.
        if (!m_sentence_finished) {
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;
            Display_Flashing_arrow ();
            return;
        }

        // Once the last sentence has been typed, the next tap begins the fade-out.
        if (sentences.Count == 0) {
            EndDialogue ();
            return;
        }

        dialogueText.text = sentences.Dequeue ();

        dialogueText.text = Add_Transparency (dialogueText.text);
        m_next_bubble_animator.SetBool ("Setence_Finished", false);
        StopAllCoroutines ();
        StartCoroutine (TypeSentence ());
    }

    string Add_Transparency (string p_string) {
        // Keeps the plain sentence so a skip can show it without the tags.
        m_initial_sentence = p_string;
        string colorStart = "<color=#00000000>";
        colorStart += p_string;
        colorStart += "</color>";
        return colorStart;
    }

    IEnumerator TypeSentence () {
        m_sentence_finished = false;
        m_sentence_index++;

        // The 17-character opening tag and the 8-character closing tag add 25 characters, so this
        // runs once per visible character. For "Hi" the tagged string has length 27 and the loop
        // runs twice.
        for (int i = 0; i < dialogueText.text.Length - 25; i++) {
            Rearrange_String (i);
            yield return new WaitForSeconds (1.0f / 24.0f);
        }

        Display_Flashing_arrow ();
        m_sentence_finished = true;
    }

    void Display_Flashing_arrow () {
        m_next_bubble_animator.SetBool ("Setence_Finished", true);
    }
    void Rearrange_String (int index) {
        // Moves the character just after the opening tag to position index, ahead of the tag. For
        // "Hi", step 0 leaves "H" before the tag and "i" inside it, and step 1 leaves both letters
        // before an empty tag pair.
        char temp = dialogueText.text[17 + index];

        dialogueText.text = dialogueText.text.Remove (17 + index, 1);

        string temp_string = string.Empty;
        temp_string += temp;

        dialogueText.text = dialogueText.text.Insert (index, temp_string);
    }

    void EndDialogue () {
        StartCoroutine (Fade_Out ());
    }

    IEnumerator Fade_Out () {
        float time_to_fade = 1.0f;
        float timer = time_to_fade;

        Color actualColor = God_Image.color;

        m_Bubble.SetActive (false);
        while (timer > 0) {
            // Unscaled time lets the fade run while the time scale is zero. Alpha follows the
            // curve as the timer drops from 1 to 0.
            timer -= Time.unscaledDeltaTime;
            actualColor.a = m_animation_curve.Evaluate (timer);
            God_Image.color = actualColor;
            yield return null;
        }

        m_Number_of_Stars_script.Reactivate_All_Buttons ();
        transform.parent.gameObject.SetActive (false);

    }

}
