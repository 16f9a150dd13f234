/*
 * Turns a five-value star colour category into a surface colour, an emission colour, a uniform
 * scale and a mass, and applies them to this object. Start uses the category set in the inspector
 * to apply the scale, the surface colour, the emission and the halo colour. Set_new_color changes
 * the category, recomputes m_color, sends the mass to the Orbit component, rescales, and returns
 * the surface colour to the caller. Every lookup switches on the enum, so each table has to follow
 * the enum order from Red to Blue. Color_Mix combines two categories into one further along that
 * order.
 */
using UnityEngine;

public class Sun_Color : MonoBehaviour
{
    private Color m_color;
    /// <summary>
    /// Index order matters: Red (0) pairs with m_scale_1 and m_mass_1, and Blue (4) pairs with
    /// m_scale_5 and m_mass_5.
    /// </summary>
    public enum Suns_Color {Red,Orange,Yellow,White,Blue};
    public Suns_Color m_sun_color;  
    private const float m_mass_multiplier = 1.0f;
    /// <summary>
    /// Scales grow from 3.00 for Red to 4.33 for Blue, and each one is applied equally to all three
    /// axes.
    /// </summary>
    private float m_scale_1 = 3.00f;
    private float m_scale_2 = 3.39f;
    private float m_scale_3 = 3.78f;
    private float m_scale_4 = 4.06f;
    private float m_scale_5 = 4.33f;
    /// <summary>
    /// Masses rise in steps of 25, from 100 for Red to 200 for Blue. Set_Mass passes them to
    /// Orbit.Set_Mass and Get_Mass reports them.
    /// </summary>
    private float m_mass_1 = 100.0f;
    private float m_mass_2 = 125f;
    private float m_mass_3 = 150.0f;
    private float m_mass_4 = 175.0f;
    private float m_mass_5 = 200.0f;
  
    // Start is called before the first frame update
    void Start()
    {
        // Start does not call Set_Mass, so the Orbit keeps its own mass until Set_new_color runs.
        Set_Scale();
        // m_color has to be filled before the material and the halo read it on the next lines.
        Set_m_color();
        GetComponent<Renderer>().material.color = m_color;
        // The emission comes from its own table in Get_Emission_Color, not from m_color.
        GetComponent<Renderer>().material.SetColor("_EmissionColor", Get_Emission_Color());
        // GetComponentInChildren also searches this object itself before its children.
        GetComponentInChildren<Animate_Halo>().Set_Color(m_color);
    }

    /// <summary>
    /// m_sun_color is assigned first because every helper after it switches on that field. The
    /// returned colour is the same value that Set_m_color stores.
    /// </summary>
    public Color Set_new_color(Suns_Color p_color)
    {
        m_sun_color = p_color;
        Set_m_color();
        Set_Mass();
        Set_Scale();
        return Get_Color_From_Color_Code();
    }

    private void Set_m_color()
    {
        // There is no default branch, so a value outside the five members leaves m_color as it
        // was.
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                // Channels are 0 to 255 byte values divided by 255 to fit Unity's 0 to 1 Color
                // range, for example 167/255 ≈ 0.655.
                m_color = new Color(167.0f / 255f, 7.0f / 255f,0.0f);
                break;
            case (Suns_Color.Orange):
                m_color = new Color(244.0f / 255f, 123.0f / 255f, 0.0f);
                break;
            case (Suns_Color.Yellow):
                m_color = new Color(255f / 255f, 214.0f / 255f, 36.0f / 255f);
                break;
            case (Suns_Color.White):
                m_color = Color.white;
                break;
            case (Suns_Color.Blue):
                m_color = new Color(159.0f / 255f, 237.0f / 255f, 255.0f / 255f);
                break;
        }
    }

    /// <summary>
    /// Unmatched values fall through to black, which gives no emission.
    /// </summary>
    public Color Get_Emission_Color()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                return new Color(128.0f / 255f, 30.0f / 255f, 0.0f);
            case (Suns_Color.Orange):
                return new Color(216.0f / 255f, 114.0f / 255f, 0.0f);
            case (Suns_Color.Yellow):
                return new Color(128.0f / 255f, 117.0f / 255f, 0.0f);
            case (Suns_Color.White):
                return new Color(103.0f / 255f, 158.0f / 255f, 191.0f / 255f);
            case (Suns_Color.Blue):
                return new Color(19.0f / 255f, 101.0f / 255f, 255.0f / 255f);
        }

        return Color.black;
    }

    /// <summary>
    /// Uses the same table as Set_m_color but for any category, and changes no state. This lets
    /// callers preview a colour.
    /// </summary>
    public Color Get_Color_From_Color_Code(Suns_Color p_color)
    {
        switch (p_color)
        {
            case (Suns_Color.Red):
                return new Color(167.0f / 255f, 7.0f / 255f, 0.0f);
            case (Suns_Color.Orange):
                return new Color(244.0f / 255f, 123.0f / 255f, 0.0f);
            case (Suns_Color.Yellow):
                return new Color(255f / 255f, 214.0f / 255f, 36.0f / 255f);
            case (Suns_Color.White):
                return Color.white;
            case (Suns_Color.Blue):
                return new Color(159.0f / 255f, 237.0f / 255f, 255.0f / 255f);
        }

        return Color.black;
    }


    /// <summary>
    /// Returns the scale that Set_Scale would apply, without touching the transform. Unmatched
    /// values are logged and get (1,1,1).
    /// </summary>
    public Vector3 Get_Scale()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                return new Vector3(m_scale_1, m_scale_1, m_scale_1);
            case (Suns_Color.Orange):
                return new Vector3(m_scale_2, m_scale_2, m_scale_2);
            case (Suns_Color.Yellow):
                return new Vector3(m_scale_3, m_scale_3, m_scale_3);
            case (Suns_Color.White):
                return new Vector3(m_scale_4, m_scale_4, m_scale_4);
            case (Suns_Color.Blue):
                return new Vector3(m_scale_5, m_scale_5, m_scale_5);
        }

        Debug.Log("Get_Scale : p_color pas trouvé");
        return new Vector3(1.0f, 1.0f, 1.0f);
    }

    /// <summary>
    /// The fallback of 100 equals the Red mass.
    /// </summary>
    public float Get_Mass()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                return m_mass_1;
            case (Suns_Color.Orange):
                return m_mass_2;
            case (Suns_Color.Yellow):
                return m_mass_3;
            case (Suns_Color.White):
                return m_mass_4;
            case (Suns_Color.Blue):
                return m_mass_5;
        }

        Debug.Log("Get_Mass : p_color pas trouvé");
        return 100.0f;
    }

    /// <summary>
    /// Needs an Orbit on this same object, because GetComponent returns null when there is none.
    /// </summary>
    public void Set_Mass()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                GetComponent<Orbit>().Set_Mass(m_mass_1);
                return;
            case (Suns_Color.Orange):
                GetComponent<Orbit>().Set_Mass(m_mass_2);
                return;
            case (Suns_Color.Yellow):
                GetComponent<Orbit>().Set_Mass(m_mass_3);
                return;
            case (Suns_Color.White):
                GetComponent<Orbit>().Set_Mass(m_mass_4);
                return;
            case (Suns_Color.Blue):
                GetComponent<Orbit>().Set_Mass(m_mass_5);
                return;
        }

        Debug.Log("Set_Mass : p_color pas trouvé");
    }

    /// <summary>
    /// Writes localScale, so the final world size also depends on the parent's scale.
    /// </summary>
    public void Set_Scale()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                transform.localScale = new Vector3(m_scale_1, m_scale_1, m_scale_1);
                break;
            case (Suns_Color.Orange):
                transform.localScale = new Vector3(m_scale_2, m_scale_2, m_scale_2);
                break;
            case (Suns_Color.Yellow):
                transform.localScale = new Vector3(m_scale_3, m_scale_3, m_scale_3);
                break;
            case (Suns_Color.White):
                transform.localScale = new Vector3(m_scale_4, m_scale_4, m_scale_4);
                break;
            case (Suns_Color.Blue):
                transform.localScale = new Vector3(m_scale_5, m_scale_5, m_scale_5);
                break;
            default:
                Debug.Log("Get_Scale : p_color pas trouvé");
                break;
        }
    }

    /// <summary>
    /// This parameterless overload reads m_sun_color and gives the same value that m_color holds
    /// after Set_m_color.
    /// </summary>
    public Color Get_Color_From_Color_Code()
    {
        switch (m_sun_color)
        {
            case (Suns_Color.Red):
                return new Color(167.0f / 255f, 7.0f / 255f, 0.0f);
            case (Suns_Color.Orange):
                return new Color(244.0f / 255f, 123.0f / 255f, 0.0f);
            case (Suns_Color.Yellow):
                return new Color(255f / 255f, 214.0f / 255f, 36.0f / 255f);
            case (Suns_Color.White):
                return Color.white;
            case (Suns_Color.Blue):
                return new Color(159.0f / 255f, 237.0f / 255f, 255.0f / 255f);
        }

        return Color.black;
    }

    /// <summary>
    /// The result moves along the Red-to-Blue order: result index = index1 + index2 + 1, as long as
    /// that stays at or below Blue. For example Red(0) + Orange(1) gives Yellow(2), and Orange(1) +
    /// Yellow(2) gives Blue(4). The table is symmetric.
    /// </summary>
    public Suns_Color Color_Mix(Suns_Color p_color_1 , Suns_Color p_color_2)
    {
        if (p_color_1 == Suns_Color.Red)
        {
            switch (p_color_2)
            {
                case (Suns_Color.Red):
                    return Suns_Color.Orange;
                case (Suns_Color.Orange):
                    return Suns_Color.Yellow;
                case (Suns_Color.Yellow):
                    return Suns_Color.White;
                case (Suns_Color.White):
                    return Suns_Color.Blue;
            }

            Debug.Log("Color_Mix : Erreur, la couleur p_color_2 n'a pas été trouvé");
            // Reached when the sum would pass Blue, for example Red + Blue; the call logs and
            // returns White.
            return Suns_Color.White;
        }
        else if (p_color_1 == Suns_Color.Orange)
        {
            switch (p_color_2)
            {
                case (Suns_Color.Red):
                    return Suns_Color.Yellow;
                case (Suns_Color.Orange):
                    return Suns_Color.White;
                case (Suns_Color.Yellow):
                    return Suns_Color.Blue;
            }

            Debug.Log("Color_Mix : Erreur, la couleur p_color_2 n'a pas été trouvé");
            return Suns_Color.White;
        }
        else if (p_color_1 == Suns_Color.Yellow)
        {
            switch (p_color_2)
            {
                case (Suns_Color.Red):
                    return Suns_Color.White;
                case (Suns_Color.Orange):
                    return Suns_Color.Blue;
            }

            Debug.Log("Color_Mix : Erreur, la couleur p_color_2 n'a pas été trouvé");
            return Suns_Color.White;
        }
        else if (p_color_1 == Suns_Color.White)
        {
            switch (p_color_2)
            {
                case (Suns_Color.Red):
                    return Suns_Color.Blue;
            }

            Debug.Log("Color_Mix : Erreur, la couleur p_color_2 n'a pas été trouvé");
            return Suns_Color.White;
        }

        // Reached when p_color_1 is Blue, or any value that none of the branches above handle.
        Debug.Log("Color_Mix : Erreur, la couleur p_color_1 n'a pas été trouvé");
        return Suns_Color.White;
    }
}
