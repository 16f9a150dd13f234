using UnityEngine;
using UnityEngine.UI;

public class Camera_Black_Hole : MonoBehaviour
{
    Black_Hole m_black_hole;
    float m_panel_width;
    Slider m_slider;
    LookAt m_lookAt;

    //Pour changer le time scale
    GameManager m_GameManager_script;

    // Start is called before the first frame update
    void Start()
    {
        m_black_hole = FindObjectOfType<Black_Hole>();
        m_slider = FindObjectOfType<Slider>();
        m_panel_width = FindObjectOfType<Camera>().GetComponent<LookAt>().Get_Panel_Width();
        m_lookAt = FindObjectOfType<LookAt>();
        m_GameManager_script = FindObjectOfType<GameManager>();
    }
    /// <summary>
    /// FixedUpdate still runs as time scale drops, only at longer real-time intervals.
    /// </summary>
    void FixedUpdate()
    {
        //Si pas de trou noir on ne fait rien
        if (m_black_hole == null || m_GameManager_script.Get_Game_Started() == false)
        {
            return;
        }

        //sauf si une etoiles est selectionné
        GameObject star = m_lookAt.Get_lookAt();

        if (star == null)
        {
            //on prend la position au milieu du panel
            float scale = m_black_hole.Get_Black_Hole_Time_Effect(transform.position.x - (m_panel_width / 2), transform.position.y);
            // The slider speed is multiplied by the hole's slowdown: slider 1 with effect 3 gives
            // timeScale about 0.33.
            Time.timeScale = m_slider.value / scale;
        }
        else
        {
            //on prend la position du gameUbject fixé
            float scale = m_black_hole.Get_Black_Hole_Time_Effect(star.transform.position);
            Time.timeScale = m_slider.value / scale;
        }
    }
}
