using UnityEngine;

public class MouseOverObject : MonoBehaviour
{
    public bool m_mouseOver;

    //returns whether the mouse is currently hovering this object or not
    public bool mouseOver()
    {
        return m_mouseOver;
    }

    void Update()
    {
    }

    /// <summary>
    /// The flag follows Unity's mouse callbacks and needs a collider on this object to ever turn
    /// true.
    /// </summary>
    void OnMouseOver()
    {
        m_mouseOver = true;
    }

    void OnMouseExit()
    {
        m_mouseOver = false;
    }
}
