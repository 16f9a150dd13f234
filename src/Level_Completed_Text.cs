/*
 * Places a level-completed label beside the panel at zero scale, and swaps in French text when
 * French is the saved language; otherwise the editor-set text stays.
 */
using UnityEngine;

public class Level_Completed_Text : MonoBehaviour
{
    public GameObject m_panel;
    void Awake()
    {
        Vector2 offsetMax = new Vector2(-m_panel.GetComponent<RectTransform>().rect.width, GetComponent<RectTransform>().offsetMax.y);
        GetComponent<RectTransform>().offsetMax = offsetMax;
        transform.localScale = new Vector3(0, 0, 0);
    }

    void Start()
    {
        if (Between_Scene_Values.m_saved_data.m_language == Between_Scene_Values.s_Language_French)
        {
            this.GetComponent<UnityEngine.UI.Text>().text= "Niveau complété!";
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
