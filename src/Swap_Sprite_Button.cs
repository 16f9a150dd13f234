/*
 * A button that shows a second sprite while it is pressed and the first sprite otherwise, doing
 * the swap by hand instead of using Button's built-in transition. Update polls IsPressed every
 * frame, and after release it delays the switch back by about two frames' time with Invoke.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Swap_Sprite_Button : Button, IPointerUpHandler, IPointerDownHandler
{
    public Sprite m_first_sprite;
    public Sprite m_second_sprite;
    private Image m_image_component;
    private bool m_first_sprite_activated;

    protected override void Start()
    {
        // The transition is turned off so Button's own tint or sprite swap does not fight the
        // manual swap.
        transition = Transition.None;
        m_image_component = GetComponent<Image>();
        m_image_component.sprite = m_first_sprite;
        m_first_sprite_activated = true;
    }

    void Update()
    {
        if( IsPressed() )
        {
            if(m_first_sprite_activated)
                Set_Second_Sprite();
        }
        else
        {
            if (!m_first_sprite_activated)
               Invoke("Set_First_Sprite",Time.deltaTime * 2.0f);
        }
    }

    private void Set_First_Sprite()
    {
        m_image_component.sprite = m_first_sprite;
        m_first_sprite_activated = true;
    }

    private void Set_Second_Sprite()
    {
       m_image_component.sprite = m_second_sprite;
       m_first_sprite_activated = false;
    }

    /// <summary>
    /// Applies the first sprite at once, with no delay.
    /// </summary>
    public void Reset_To_First_Sprite()
    {
        m_image_component.sprite = m_first_sprite;
        m_first_sprite_activated = true;
    }
}
