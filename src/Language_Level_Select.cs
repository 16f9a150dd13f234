/*
 * Localises the level select screen on Start. French rewrites the title, the extend-vacation text
 * and every to-unlock label along with its matching star image; other languages only set the title
 * and keep the rest as authored. The two Show methods only log names of ancestor objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language_Level_Select : MonoBehaviour {
    public Text m_Levels_text;
    public Text[] m_to_unlock_text;
    public Text m_extend_vacation;
    public GameObject[] m_stars_images;
    public GameObject m_God_Thank_you;

    void Start() {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French) {
            m_Levels_text.text = "Niveaux";
            m_extend_vacation.text = "Prolonger les vacances";
            m_extend_vacation.fontSize = 32;
            
            // Index i is also used for m_stars_images, so that array needs at least as many
            // entries as m_to_unlock_text.
            for (int i = 0; i < m_to_unlock_text.Length;i ++) {
                m_to_unlock_text[i].text = "Pour débloquer";
                m_to_unlock_text[i].fontSize = 43;
                m_to_unlock_text[i].transform.localPosition = new Vector3(203.1f, 0, 0);

                m_stars_images[i].transform.localScale = new Vector3(.9f, .9f, .9f);
                m_stars_images[i].transform.localPosition = new Vector3(72.115f, -3, 0);
            }
        }
        else {
            m_Levels_text.text = "Levels";
        }
    }

    // Called in last frame of animation
    public void Show_All_Text() {
        for (int i = 0; i < m_to_unlock_text.Length; i++)
        {
            // Each text must sit at least five levels below a parent for this chain of parents to
            // resolve.
            Debug.Log(m_to_unlock_text[i].transform.parent.parent.parent.parent.parent.gameObject.name);
        }
    }

    // Called in last frame of animation
    public void Show_All_Stars() {
        for (int i = 0; i < m_stars_images.Length; i++) {
            Debug.Log(m_stars_images[i].transform.parent.parent.parent.parent.gameObject.name);
        }
    }
}
