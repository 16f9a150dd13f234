/*
 * Keeps a game-over label hidden at zero scale until Set_GameOver_Text is called, then Update
 * grows it toward full size every frame; Reset_GameOver_Text hides it and stops the growth.
 */
using UnityEngine;

public class Gameover_text : MonoBehaviour
{
    Vector3 m_scale;
    bool m_gameOver;
    public GameObject m_panel;
    void Awake()
    {
        m_scale = new Vector3(1, 1, 1);
        // Pulls the label's right edge in by the panel's width so it sits clear of the panel.
        Vector2 offsetMax = new Vector2(-m_panel.GetComponent<RectTransform>().rect.width, GetComponent<RectTransform>().offsetMax.y);
        GetComponent<RectTransform>().offsetMax = offsetMax;
        transform.localScale = new Vector3(0, 0, 0);
    }

    public void Set_GameOver_Text()
    {
        m_gameOver = true;
    }

    public void Reset_GameOver_Text()
    {
        this.transform.localScale = new Vector3(0, 0, 0);
        m_gameOver = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_gameOver)
        {
            this.transform.localScale = Vector3.Lerp(this.transform.localScale, m_scale, Time.deltaTime * 5f);
        }
    }
}
