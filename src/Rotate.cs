using UnityEngine;
using UnityEngine.UI;

public class Rotate : MonoBehaviour
{
    private Vector3 m_rotation_axis;
    public float m_rotation_speed;
    private Slider m_slider;
    private float m_BH_Time_effect;
    // Start is called before the first frame update
    void Start()
    {
        // The GameManager is looked up only once. Without one the slider stays null, and only
        // m_rotation_speed and the effect factor apply.
        GameManager l_gameManager_script = FindObjectOfType<GameManager>();
        if(l_gameManager_script != null)
        {
            m_slider = l_gameManager_script.Get_Slider();
        }
        // 1 leaves the speed unchanged until Set_BH_Time_Effect scales it.
        m_BH_Time_effect = 1.0f;
        m_rotation_axis = new Vector3(0.0f, 0.0f, 1.0f);
    }

    void FixedUpdate()
    {
        // Each physics step turns about z by m_rotation_speed × slider × m_BH_Time_effect degrees.
        // Speed 2, slider 0.5 and effect 1 give 1 degree per step.
        if (m_slider != null)
        {
            //la vitesse de rotation de la belle farandole.
            transform.Rotate(m_rotation_axis * Time.fixedDeltaTime, m_rotation_speed * m_slider.value * m_BH_Time_effect);
        }
        else
        {
            //la vitesse de rotation de la belle farandole.
            transform.Rotate(m_rotation_axis * Time.fixedDeltaTime, m_rotation_speed * m_BH_Time_effect);
        }
        
    }
    public void Set_BH_Time_Effect(float p_BH_Time_Effect)
    {
        m_BH_Time_effect = p_BH_Time_Effect;
    }
}
