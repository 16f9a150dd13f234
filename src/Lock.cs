/*
 * Shows a lock over a level button until enough stars are collected. Start applies French text
 * when chosen and forces the inactive look. Check_if_active and Check_if_Unlocking then compare a
 * star count with the required number and, on success, enable the button and hide the lock object
 * itself. A level not marked free stays locked, with its star count hidden, until the game is
 * bought.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lock : MonoBehaviour {
    public int m_number_of_star_to_unlock;
    public Text m_level_text;
    public Text m_number_of_star_to_unlock_text;
    public GameObject m_button_image;
    public GameObject m_star_image;
    Color m_inactive_color;
    bool m_active;
    Button m_button;
    Image m_image;
    public bool m_free_level = false;
    public GameObject m_extend_vacation;
    // Start is called before the first frame update
    void Start () {
        m_button = m_button_image.GetComponent<Button> ();
        m_image = m_button_image.GetComponent<Image> ();
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            m_extend_vacation.GetComponent<UnityEngine.UI.Text>().text = "Prolonger les vacances pour débloquer";
            m_extend_vacation.GetComponent<UnityEngine.UI.Text>().fontSize = 46;
            Vector2 temp_vec = m_extend_vacation.GetComponent<RectTransform>().localPosition;
            temp_vec.y = - 36.55f;
            m_extend_vacation.GetComponent<RectTransform>().localPosition = temp_vec;
        }
        // Light grey, 200 of 255 per channel, at about half opacity, used for the locked button
        // and its label.
        m_inactive_color = new Color (200.0f / 255.0f, 200.0f / 255.0f, 200.0f / 255.0f, 128.0f / 255.0f);
        m_number_of_star_to_unlock_text.text = m_number_of_star_to_unlock.ToString ();
        // Set true first so Set_Inactive's guard passes and the inactive look is applied.
        m_active = true;
        Set_Inactive ();
    }

    public void Check_if_active (int p_adjustment) {
        // A non-free level in an unbought game keeps the extend-vacation text and hides the star
        // count.
        if (!m_free_level && Between_Scene_Values.m_saved_data.m_game_bought == 0)
        {
            m_number_of_star_to_unlock_text.gameObject.SetActive(false);
            return;
        }
        m_extend_vacation.SetActive(false);
        m_number_of_star_to_unlock_text.gameObject.SetActive(true);
        // The adjustment is added to Get_Level's value. With Get_Level returning 4, an adjustment
        // of 1 and 5 required, 5 >= 5 unlocks.
        if(Between_Scene_Values.m_saved_data.Get_Level() + p_adjustment >= m_number_of_star_to_unlock) {
            Set_Active ();
        } else {
            Set_Inactive ();
        }
    }
    public bool Check_if_Unlocking(int p_level)
    {
        if (!m_free_level && Between_Scene_Values.m_saved_data.m_game_bought == 0)
        {
            m_number_of_star_to_unlock_text.gameObject.SetActive(false);
            return false;
        }
        m_extend_vacation.gameObject.SetActive(false);
        m_number_of_star_to_unlock_text.gameObject.SetActive(true);
        // Returns true only while p_level is below the requirement. An exact match unlocks the
        // level here and returns false, as does any higher value.
        if (p_level == m_number_of_star_to_unlock)
        {
            Set_Active();
            return false;
        } else if (p_level <= m_number_of_star_to_unlock)
        {
            return true;
        } else
        {
            return false;
        }
    }
    public void Set_Star_Color (Color p_color) {
        m_star_image.GetComponent<Image> ().color = p_color;
    }

    void Set_Active () {
        if (!m_active) {
            m_active = true;
            m_button.interactable = true;
            m_level_text.color = Color.white;
            m_image.color = Color.white;
            // Unlocking hides the lock object itself; Set_Inactive shows it again.
            this.gameObject.SetActive (false);
        }
    }
    void Set_Inactive () {
        if (m_active) {
            m_active = false;
            m_button.interactable = false;
            m_level_text.color = m_inactive_color;
            m_image.color = m_inactive_color;
            this.gameObject.SetActive (true);
        }
    }
}
