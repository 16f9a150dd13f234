/*
 * Translates a yes/no hints pop-up into French when that is the saved language. It changes the
 * question, the note, both button labels, the font sizes and the buttons' anchored positions;
 * otherwise the editor-set English stays.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopUp_Hints_Language : MonoBehaviour
{
    public Text m_popUp_text;
    public Text m_popUp_comment_text;
    public Text m_yes_text;
    public Text m_no_text;
    // Start is called before the first frame update
    void Start()
    {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            m_popUp_text.text = "Est-ce que tu veux que Jésus te donne des indices?";
            m_popUp_text.fontSize = 65;
            m_popUp_comment_text.text = "Tu peux toujours changer cette option dans le menu";
            m_popUp_comment_text.fontSize = 35;
            m_yes_text.text = "oui";
            // Moves the parent buttons, not the labels, so the layout fits the French words.
            m_yes_text.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-183.5f, -45.1f); ;
            m_no_text.transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(159.8f, -45.1f); ;
            m_no_text.text = "non";
        }
    }
}
