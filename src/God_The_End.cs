/*
 * Runs a two-part closing dialogue that types each sentence into a UI Text one character at a
 * time, then zooms the camera and loads the end scene. Start picks the English or French pair and
 * opens the first dialogue. Each DisplayNextSentence call either completes the sentence being
 * typed or moves to the next one. When m_God is active, EndDialogue treats the first dialogue as
 * over: the speaker falls, and four seconds later Activate_Other_Bubble starts the second dialogue
 * in the other bubble.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class God_The_End : MonoBehaviour
{
    public Dialogue dialogue;
    public Dialogue dialogue_2;
    public Dialogue dialogue_francais;
    public Dialogue dialogue_2_francais;
    public Text dialogueText;
    public Text dialogueText_2;
    public Animator m_next_bubble_animator;
    public Animator m_next_bubble_animator_2;
    public GameObject m_God;
    public GameObject m_Bubble;

    /// <summary>
    /// Sentences not yet shown; StartDialogue refills it and each DisplayNextSentence call takes
    /// one.
    /// </summary>
    private Queue<string> sentences;
    /// <summary>
    /// False only while TypeSentence is revealing a sentence, which makes DisplayNextSentence
    /// finish that sentence instead of advancing.
    /// </summary>
    private bool m_sentence_finished;
    /// <summary>
    /// The current sentence without the colour tags, shown whole when typing is cut short.
    /// </summary>
    private string m_initial_sentence;
    private int m_sentence_index;

    public Animator m_God_falling_animator;
    public Sprite m_God_falling_sprite;
    public RectTransform m_God_falling_God_RectTransform;
    public RectTransform m_God_falling_God_Bubble_RectTransfom;
    private Camera m_camera;
    public AnimationCurve m_curve;
    public GameObject m_other_bubble;

    void Start()
    {
        // The French dialogues replace the English ones before anything starts, so this
        // StartDialogue and the later one in Activate_Other_Bubble both use the chosen language.
        if (Between_Scene_Values.m_saved_data.m_language == (int)Language.FRANCAIS)
        {
            dialogue = dialogue_francais;
            dialogue_2 = dialogue_2_francais;

        }
        m_sentence_index = -1;
        sentences = new Queue<string>();
        m_next_bubble_animator.SetBool("Setence_Finished", false);
        m_sentence_finished = true;
        m_camera = FindObjectOfType<Camera>();
        StartDialogue(dialogue);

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
        // A click during typing shows the whole plain sentence at once and lights the arrow.
        if (!m_sentence_finished)
        {
            dialogueText.text = m_initial_sentence;
            StopAllCoroutines();
            m_sentence_finished = true;
            Display_Flashing_arrow();
            return;
        }

        // Dequeue throws on an empty queue, so every dialogue needs at least one sentence.
        dialogueText.text = sentences.Dequeue();
        dialogueText.text = Add_Transparency(dialogueText.text);
        m_next_bubble_animator.SetBool("Setence_Finished", false);

        // Once the queue is empty, the sentence just dequeued goes to EndDialogue instead of being
        // typed here; a one-sentence dialogue ends at once.
        if (sentences.Count == 0)
        {
            EndDialogue();
            return;
        }
        StopAllCoroutines();
        StartCoroutine(TypeSentence());
    }

    private string Add_Transparency(string p_string)
    {
        m_initial_sentence = p_string;
        // The opening tag is 17 characters and the closing tag 8, 25 in all, which TypeSentence
        // and Rearrange_String rely on. The transparent colour hides unrevealed characters while
        // they keep their place in the text.
        string string_to_return = "<color=#00000000>";
        string_to_return += p_string;
        string_to_return += "</color>";
        return string_to_return;
    }

    IEnumerator TypeSentence()
    {
        m_sentence_finished = false;
        m_sentence_index++;
        // One step per sentence character at 30 per real-time second, so Time.timeScale does not
        // slow it.
        for (int i = 0; i < dialogueText.text.Length - 25; i++)
        {
            Rearrange_String(i);
            yield return new WaitForSecondsRealtime(1.0f / 30.0f);
        }
        if (sentences.Count != 0)
        {
            Display_Flashing_arrow();
        }
        m_sentence_finished = true;
    }
    
    private void Display_Flashing_arrow()
    {
        m_next_bubble_animator.SetBool("Setence_Finished", true);
    }

    private void Rearrange_String(int index)
    {
        // Moves the first hidden character, just after the opening tag, to just before it.
        // Example: "<color=#00000000>Hi</color>" becomes "H<color=#00000000>i</color>" at index 0,
        // then "Hi<color=#00000000></color>" at index 1.
        char c = dialogueText.text[17 + index];
        dialogueText.text = dialogueText.text.Remove(17 + index, 1);
        string string_to_add = string.Empty;
        string_to_add += c;
        dialogueText.text = dialogueText.text.Insert(index, string_to_add);
    }
    
    void EndDialogue()
    {
        // The last sentence of the first dialogue is typed while the speaker takes the falling
        // sprite and the pose of the reference transforms. Disabling the bubble button blocks
        // clicks until the second dialogue starts.
        if (m_God.activeSelf)
        {
            StartCoroutine(TypeSentence());
            m_God_falling_animator.SetBool("Start", true);
            m_God.GetComponent<Image>().sprite = m_God_falling_sprite;
            m_God.GetComponent<RectTransform>().localPosition = m_God_falling_God_RectTransform.localPosition;
            m_God.GetComponent<RectTransform>().localRotation = m_God_falling_God_RectTransform.localRotation;
            m_Bubble.GetComponent<RectTransform>().localPosition = m_God_falling_God_Bubble_RectTransfom.localPosition;
            m_Bubble.GetComponent<RectTransform>().localRotation = m_God_falling_God_Bubble_RectTransfom.localRotation;
            m_Bubble.GetComponent<Button>().interactable = false;
            // Invoke finds the method by name, so renaming Activate_Other_Bubble breaks this call.
            Invoke("Activate_Other_Bubble", 4);
        }
        else
        {
            m_other_bubble.SetActive(false);
            Camera_Dive();
        }
    }

    private void Camera_Dive()
    {
        StartCoroutine(Zoom());
    }

    private void Activate_Other_Bubble()
    {
        // Redirecting the text and animator first makes the second dialogue type into the second
        // bubble. StartDialogue re-activates m_God and m_Bubble, so hiding them has to follow it;
        // the inactive m_God then sends the next EndDialogue to the camera dive.
        dialogueText = dialogueText_2;
        m_next_bubble_animator = m_next_bubble_animator_2;
        StartDialogue(dialogue_2);
        m_God.SetActive(false);
        m_Bubble.SetActive(false);
        m_other_bubble.SetActive(true);
    }

    IEnumerator Zoom()
    {
        float time_to_zoom = 2f;
        float timer = 0f;
        // The orthographic size follows the curve for two real-time seconds, and the last sample
        // can pass slightly beyond 1. The size is then fixed at 0.1 before the end scene loads.
        while (timer <= time_to_zoom)
        {
            timer += Time.unscaledDeltaTime;
            m_camera.orthographicSize = m_curve.Evaluate(timer / time_to_zoom);
            yield return null;
        }
        m_camera.orthographicSize = 0.1f;
        SceneManager.LoadScene((int)Scene_List.E_THE_END);
    }
}
