/*
 * Runs the wormhole pair on a menu scene with a single teleportable object, m_Neptune, instead of
 * searching the scene. The steps match Wormhole: each physics step, until the pair explodes, the
 * object is teleported between the wormholes and shrunk near them, and the wormholes shrink as
 * they approach and explode when they meet. Teleporting here only moves and hides the object, with
 * no sound, orbit lines or camera follow. Reset_Wormholes restores the pair after an explosion.
 */
using UnityEngine;

public class Wormholes_Menu : MonoBehaviour
{
    public float m_min_distance_to_teleportation;
    public float m_min_distance_to_shrink;
    private GameObject[] m_other_gameObject;
    /// <summary>
    /// Index-aligned with m_other_gameObject. Teleporting out of one wormhole clears the other's
    /// flag so the object is not sent back; the flag returns once it is outside that wormhole's
    /// teleport radius.
    /// </summary>
    private bool[] m_teleportation_enabled_1;
    private bool[] m_teleportation_enabled_2;
    private Vector3[] m_initial_scale;
    public GameObject m_wormhole_1;
    public GameObject m_wormhole_2;
    private GameObject m_explosion_1;
    private GameObject m_explosion_2;
    public GameObject m_wormhole_explosion_1;
    public GameObject m_wormhole_explosion_2;
    /// <summary>
    /// The wormholes scale to half their gap below this distance; a gap of 3 gives 1.5 on each
    /// axis.
    /// </summary>
    private float m_distance_to_collision = 5.9f;
    private bool m_wormholes_exploded;
    public static Wormholes_Menu m_instance;
    public GameObject m_Neptune;
    private Vector3 m_initial_wormholes_scales;


    private void Awake()
    {
        // A duplicate removes only its own component and leaves m_instance to the live one.
        if (m_instance != null)
        {
            Debug.LogError("Plus d'un wormhole script");
            Destroy(this);
            return;
        }
        m_instance = this;
    }

    void Start()
    {
        // Only wormhole 1's scale is remembered, and Reset_Wormholes applies it to both.
        m_initial_wormholes_scales = m_wormhole_1.transform.localScale;
        Set_Other_GameObject();
    }

    void FixedUpdate()
    {
        if (!m_wormholes_exploded)
        {
            Check_if_teleportation();
            Check_if_collision_between_wormhole();
        }
    }

    private void Check_if_collision_between_wormhole()
    {
        float distance_between_wormholes;

        distance_between_wormholes = (m_wormhole_1.transform.position - m_wormhole_2.transform.position).magnitude;
        // The pair explodes once their gap is within the teleport radius used for objects.
        if (distance_between_wormholes <= m_min_distance_to_teleportation)
        {
            if (m_wormholes_exploded != true)
            {
                if (AudioManager.instance != null)
                {
                    AudioManager.instance.Play("Wormhole explosion", this.transform.position);
                }
                m_wormhole_1.SetActive(false);
                m_wormhole_2.SetActive(false);
                // With the flag set, FixedUpdate stops both checks until Reset_Wormholes runs.
                m_wormholes_exploded = true;
                m_explosion_1 = Instantiate(m_wormhole_explosion_1, m_wormhole_1.transform.position, m_wormhole_1.transform.rotation);
                m_explosion_2 = Instantiate(m_wormhole_explosion_2, m_wormhole_2.transform.position, m_wormhole_2.transform.rotation);
                Destroy(m_explosion_1, 2f);
                Destroy(m_explosion_2, 2f);
                // Restoring scales and flags returns the object to its normal size and lets it
                // teleport again after a reset.
                Reset_All_Scale();
                Reenable_All_Teleportation();
            }
        }
        else if (distance_between_wormholes <= m_distance_to_collision)
        {
            m_wormhole_1.transform.localScale = new Vector3(distance_between_wormholes / 2, distance_between_wormholes / 2, distance_between_wormholes / 2);
            m_wormhole_2.transform.localScale = new Vector3(distance_between_wormholes / 2, distance_between_wormholes / 2, distance_between_wormholes / 2);
        }
    }

    private void Check_if_teleportation()
    {
        float distance_to_wormhole_1;
        float distance_to_wormhole_2;

        for (int i = 0; i < m_other_gameObject.Length; i++)
        {
            distance_to_wormhole_1 = (m_other_gameObject[i].transform.position - m_wormhole_1.transform.position).magnitude;
            distance_to_wormhole_2 = (m_other_gameObject[i].transform.position - m_wormhole_2.transform.position).magnitude;
            // Wormhole 1 is tested first, so an object inside both radii goes to wormhole 2. A
            // blocked teleport drops through to the shrink check.
            if (distance_to_wormhole_1 <= m_min_distance_to_teleportation)
            {
                if (m_teleportation_enabled_1[i] == true)
                {
                    m_teleportation_enabled_2[i] = false;
                    Teleportation(i, m_wormhole_2);
                    continue;
                }
            }
            else
            {
                m_teleportation_enabled_1[i] = true;
            }
            if (distance_to_wormhole_2 <= m_min_distance_to_teleportation)
            {
                if (m_teleportation_enabled_2[i] == true)
                {
                    m_teleportation_enabled_1[i] = false;
                    Teleportation(i, m_wormhole_1);
                    continue;
                }
            }
            else
            {
                m_teleportation_enabled_2[i] = true;
            }
            // Only objects not teleported this step get here. Right after arriving, an object
            // stays at zero scale until it leaves the destination's radius, then grows back across
            // the shrink band.
            Check_if_Shrink(i, distance_to_wormhole_1, distance_to_wormhole_2);
        }
    }

    private void Check_if_Shrink(int p_gameObject_index, float p_distance_to_wormhole_1, float p_distance_to_wormhole_2)
    {
        float min_distance;
        min_distance = Mathf.Min(p_distance_to_wormhole_1, p_distance_to_wormhole_2);
        min_distance = Mathf.Max(0, min_distance);
        if (min_distance <= m_min_distance_to_teleportation)
        {
            m_other_gameObject[p_gameObject_index].transform.localScale = new Vector3(0, 0, 0);
        }
        else if (min_distance <= m_min_distance_to_shrink + m_other_gameObject[p_gameObject_index].transform.lossyScale.x / 2)
        {
            float shrink_ratio;
            // Measures the gap to the surface of the object, no less than the teleport radius.
            // Example: teleport 1, shrink 5, gap 3 gives a scale factor of 0.5.
            shrink_ratio = Shrink_Ratio(Mathf.Max(m_min_distance_to_teleportation, min_distance - m_other_gameObject[p_gameObject_index].transform.lossyScale.x / 2));
            m_other_gameObject[p_gameObject_index].transform.localScale = shrink_ratio * m_initial_scale[p_gameObject_index];
        }
        else
        {
            // Beyond the band the object's scale from Start is restored.
            m_other_gameObject[p_gameObject_index].transform.localScale = m_initial_scale[p_gameObject_index];
        }
    }

    /// <summary>
    /// Gives 0 at the teleport radius and 1 at the shrink distance, which has to be larger than the
    /// teleport radius.
    /// </summary>
    private float Shrink_Ratio(float p_distance)
    {
        // Linear, since the power is 1. A gap at the teleport radius gives 0.
        return Mathf.Pow((p_distance - m_min_distance_to_teleportation) / (m_min_distance_to_shrink - m_min_distance_to_teleportation), 1);
    }

    private void Teleportation(int p_gameObject_index, GameObject p_teleportation_destination)
    {
        // Lands the object on the destination centre at zero scale; the return flag cleared by the
        // caller stops an immediate bounce back.
        m_other_gameObject[p_gameObject_index].transform.position = p_teleportation_destination.transform.position;
        m_other_gameObject[p_gameObject_index].transform.localScale = new Vector3(0, 0, 0);
    }

    private void OnTriggerEnter(Collider p_collision)
    {
        Debug.Log("Collision");
    }

    private void Set_Other_GameObject()
    {
        // The list always holds just m_Neptune, which must be assigned because its scale is read
        // below.
        int size = 1;
        m_other_gameObject = new GameObject[size];
        m_other_gameObject[0] = m_Neptune;
        m_teleportation_enabled_1 = new bool[size];
        m_teleportation_enabled_2 = new bool[size];
        for (int i = 0; i < size; i++)
        {
            m_teleportation_enabled_1[i] = true;
            m_teleportation_enabled_2[i] = true;
        }
        m_initial_scale = new Vector3[size];
        for (int i = 0; i < size; i++)
        {
            // These stored scales are what the shrink code and Reset_All_Scale restore.
            m_initial_scale[i] = m_other_gameObject[i].transform.localScale;
        }
    }
    private void Show_Other_GameObject()
    {
        // Logs the name of each teleportable object.
        Debug.Log("Voici tous les gameObject pouvant etre teleporte :");
        for (int i = 0; i < m_other_gameObject.Length; i++)
        {
            Debug.Log(m_other_gameObject[i].name);
        }
    }

    public void Reenable_All_Teleportation()
    {
        for (int i = 0; i < m_teleportation_enabled_1.Length; i++)
        {
            m_teleportation_enabled_1[i] = true;
        }
        for (int i = 0; i < m_teleportation_enabled_2.Length; i++)
        {
            m_teleportation_enabled_2[i] = true;
        }
    }

    public void Reset_All_Scale()
    {
        for (int i = 0; i < m_initial_scale.Length; i++)
        {
            m_other_gameObject[i].transform.localScale = m_initial_scale[i];
        }
    }

    public void Reset_Wormholes()
    {
        // Restores both wormholes to wormhole 1's starting scale, shows them and resumes the
        // checks; explosions still alive are destroyed at once.
        m_wormhole_1.transform.localScale = m_initial_wormholes_scales;
        m_wormhole_2.transform.localScale = m_initial_wormholes_scales;
        m_wormhole_1.SetActive(true);
        m_wormhole_2.SetActive(true);
        m_wormholes_exploded = false;
        if (m_explosion_1 != null)
        {
            Destroy(m_explosion_1);
        }
        if (m_explosion_2 != null)
        {
            Destroy(m_explosion_2);
        }
    }
}
