/*
 * Holds an object's kind and remembers its starting mass, scale and, for suns, colour, so
 * Reset_To_Original can put them back. Start has to run before a reset: it caches these values and
 * adds the Sun_Emission component the reset uses. Antimatter_Collision is a static rule on two
 * kinds.
 */
using UnityEngine;

public class Type : MonoBehaviour
{
    /// <summary>
    /// Stays 0 when the object had no Orbit at Start.
    /// </summary>
    private float m_initial_mass;
    private Vector3 m_initial_scale;
    public enum Object_Type { Small_Planet, Normal_Planet, Big_Planet, Sun, Antimatter, Black_Hole, Neutron_Star, Wormhole };
    private Color m_initial_color;
    private Sun_Color.Suns_Color m_initial_sun_color;
    public Object_Type m_type;
    GameObject m_halo;


    void Start()
    {
        Orbit orbit = GetComponent<Orbit>();
        if(orbit != null)
        {
            m_initial_mass = GetComponent<Orbit>().Get_Mass();
        }
        m_initial_scale = transform.localScale;
        if (m_type == Type.Object_Type.Sun)
        {
            gameObject.AddComponent<Sun_Emission>();
            m_initial_color = GetComponent<Sun_Color>().Get_Color_From_Color_Code();
            m_initial_sun_color = GetComponent<Sun_Color>().m_sun_color;
            // A sun needs a parent with an Animate_Halo among its children.
            m_halo=transform.parent.GetComponentInChildren<Animate_Halo>().gameObject;
        }
        else
        {
            m_initial_color = Color.black;
        }
        
    }

    public void Reset_To_Original()
    {
        // Orbit is used without a null check, so a reset needs an Orbit component.
        GetComponent<Orbit>().Set_Mass(m_initial_mass);
        transform.localScale = m_initial_scale;
        if (m_type == Type.Object_Type.Sun)
        {
            GetComponent<Sun_Color>().m_sun_color = m_initial_sun_color;
            GetComponent<Renderer>().material.color = m_initial_color;
            GetComponent<Sun_Emission>().Reset_Emission_Color();
            transform.parent.GetComponentInChildren<Animate_Halo>().Set_Color(m_initial_color);
        }
    }

    /// <summary>
    /// True only when exactly one side is Antimatter and the other is a planet of any size, a Sun
    /// or a Neutron_Star; argument order does not matter. Example: (Antimatter, Sun) and (Sun,
    /// Antimatter) give true, while (Antimatter, Antimatter) and (Antimatter, Black_Hole) give
    /// false.
    /// </summary>
    public static bool Antimatter_Collision(Type.Object_Type p_type_1, Type.Object_Type p_type_2)
    {
        if (p_type_1 == Type.Object_Type.Antimatter)
        {
            if (p_type_2 == Type.Object_Type.Small_Planet || p_type_2 == Type.Object_Type.Normal_Planet || p_type_2 == Type.Object_Type.Big_Planet || p_type_2 == Type.Object_Type.Sun || p_type_2 == Type.Object_Type.Neutron_Star)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        if (p_type_2 == Type.Object_Type.Antimatter)
        {
            if (p_type_1 == Type.Object_Type.Small_Planet || p_type_1 == Type.Object_Type.Normal_Planet || p_type_1 == Type.Object_Type.Big_Planet ||
                p_type_1 == Type.Object_Type.Sun || p_type_1 == Type.Object_Type.Neutron_Star)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    public GameObject Get_Halo()
    {
        return m_halo;
    }
}
