/*
 * A Button that invokes onClick every frame while it is held, swaps its Image to a second sprite
 * while pressed and back on release, and counts how long it has been held. Button's own click
 * handling still fires onClick once more on release.
 */
using UnityEngine;
using UnityEngine.UI;

public class My_Button : Button
{
    private float m_time_since_button_holding;

    public Sprite m_first_sprite;
    public Sprite m_second_sprite;

    private Image  m_image_component;
    private bool   m_first_sprite_activated;

    override protected void Start() {
        m_image_component = GetComponent<Image>();
        // The Image's current sprite replaces whatever was assigned to m_first_sprite, so the
        // released look always comes from the Image.
        m_first_sprite = m_image_component.sprite;
        m_first_sprite_activated = true;
    }

    public void Update() {
        // While the button is not interactable, neither the sprite nor the hold time changes.
        if (!interactable) return;


        if (IsPressed())
        {
            if (m_first_sprite_activated) {
                m_image_component.sprite = m_second_sprite;
                m_first_sprite_activated = false;
            }
            
            // Scaled time, so the hold time stops growing while Time.timeScale is zero; it goes
            // back to zero on release.
            m_time_since_button_holding += Time.deltaTime;

            WhilePressed();
        }
        else 
        {
            if (!m_first_sprite_activated) {
                m_image_component.sprite = m_first_sprite;
                m_first_sprite_activated = true;
            }
            
            m_time_since_button_holding = 0;
        }
    }

    public void WhilePressed() {
        onClick.Invoke();
    }

    public float Get_Time_Since_Button_Holding() { return m_time_since_button_holding; }

    public void Reset_To_First_Sprite() {
        // The Image is only cached in Start, so earlier calls do nothing.
        if(m_image_component == null) return;

        m_image_component.sprite = m_first_sprite;
        m_first_sprite_activated = true;
    }
}
