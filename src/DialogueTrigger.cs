/*
 * Starts this dialogue on the scene's DialogueManager as soon as the object starts.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public Dialogue dialogue;

    // Use this for initialization
    void Start () {
        TriggerDialogue();
	}
	
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }


}
