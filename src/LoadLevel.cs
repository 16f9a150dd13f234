/*
 * Starts a level load through the scene fader and makes every child button non-interactable so
 * further clicks do nothing. At start the buttons are restyled so that disabling them leaves their
 * look unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour {
    public GameObject m_sceneFader;
    UnityEngine.UI.Button[] m_buttons_array;
    // Start is called before the first frame update
    void Start () {
        m_buttons_array = transform.GetComponentsInChildren<UnityEngine.UI.Button> ();
        // Needs at least one child button; the first button's colours are copied to all of them.
        ColorBlock colour = m_buttons_array[0].colors;
        colour.disabledColor = colour.normalColor;
        for (int i = 0; i < m_buttons_array.Length; i++) {
            m_buttons_array[i].colors = colour;
        }
    }
    public void LoadScene (int level) {
        Set_All_Buttons_Uninterractable ();
        m_sceneFader.GetComponent<SceneFader> ().Load_Scene (level);
        Between_Scene_Values.m_position = this.transform.position;
    }

    private void Set_All_Buttons_Uninterractable () {
        for (int i = 0; i < m_buttons_array.Length; i++) {
            m_buttons_array[i].interactable = false;
        }
    }
}
