/*
 * Shrinks and swallows orbiting objects that come near the black hole, and reports how strongly it
 * slows time at a given point. Start builds two straight-line laws and the list of affected
 * objects. Update rescales each listed object by its distance, swallows those close enough, and
 * drops them from the list after the loop. A swallow disables the object and its menu button and
 * resets the gravity scripts; if the player's object or its orbit centre was taken, the game ends
 * two seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class Black_Hole : MonoBehaviour
{
    public float m_min_distance_to_effect;
    float m_max_distance_to_effect;

    public float m_max_effect;
    /// <summary>
    /// The factor m_x0 + m_pente * distance runs from 1 at m_min_distance_to_effect to m_max_effect
    /// at m_max_distance_to_effect.
    /// </summary>
    float m_pente; //to calculate all the effect when between the max and the min
    float m_x0; //x0 = 1 - pente * min_distance

    List<Pair> m_other_objects;
    List<Pair> m_pair_to_remove;

    float m_min_distance_to_shrink;

    //Pour rapetisser les objets quand ils sont proche du trou noir, voir page 131 fonctional specification
    float m_distance_to_zero_shrink;
    float m_pente_shrink;
    float m_x0_shrink;

    float m_distance_to_swallow;

    SideMenu m_SideMenu_script;

    public GameObject m_swallow_animation;

    // Start is called before the first frame update
    void Start()
    {
        m_max_distance_to_effect = 1.5f / 1f; //Level 6 = 1.5
        // Example: min distance 4 and max effect 3 give pente 2 / (1.5 - 4) = -0.8 and x0 = 4.2,
        // so the factor at distance 2.75 is 2. m_min_distance_to_effect must differ from 1.5.
        m_pente = (m_max_effect - 1) / (m_max_distance_to_effect - m_min_distance_to_effect);
        m_x0 = 1f - m_pente * m_min_distance_to_effect;

        m_min_distance_to_shrink = 5;
        m_distance_to_zero_shrink = 0;
        // With 5 and 0 this gives scale = 0.2 * distance: full size at 5, half size at 2.5, and
        // 0.36 at the swallow distance of 1.8.
        m_pente_shrink = 1f / (m_min_distance_to_shrink - m_distance_to_zero_shrink); 
        m_x0_shrink = 1f - m_min_distance_to_shrink * m_pente_shrink;

        m_distance_to_swallow = 1.8f;

        m_pair_to_remove = new List<Pair>();

        m_SideMenu_script = FindObjectOfType<SideMenu>();
        Initiate_other_object();
        Check_If_Shrink();
        
    }

    // Update is called once per frame
    void Update()
    {
        Check_If_Shrink();
    }

    public void Check_If_Shrink()
    {
        if(m_other_objects == null)
        {
            return;
        }
        foreach (Pair pair in m_other_objects)
        {
            float distance = (pair.m_gameObject.transform.position - transform.position).magnitude;
            if(distance <= m_min_distance_to_shrink)
            {
                float scale_effect = m_pente_shrink * distance + m_x0_shrink; 
                // The scale is applied to the size saved at registration, so shrinking does not
                // compound from frame to frame.
                pair.m_gameObject.transform.localScale = pair.m_init_scale * scale_effect;

                //On vérifie si proche pour le swallow
                if (distance <= m_distance_to_swallow)
                {
                    Swallow(pair);
                    // Pairs are removed after the loop, because removing from m_other_objects
                    // while enumerating it would throw.
                    m_pair_to_remove.Add(pair);
                }
            }            
        }
        Check_If_Objects_To_Remove();
    }

    private void Check_If_Objects_To_Remove()
    {
        if (m_pair_to_remove.Count >= 1)
        {
            foreach (Pair pair in m_pair_to_remove)
            {
                m_other_objects.Remove(pair);
                Debug.Log("Reset");
                // Enumeration continues over the old list, so every pending pair is removed; the
                // new empty list is used from the next frame.
                m_pair_to_remove = new List<Pair>();
            }
        }
    }

    void Swallow(Pair p_pair)
    {
        GameObject star_gameObj = p_pair.m_gameObject;

        if(AudioManager.instance != null)
        {
            AudioManager.instance.Play("Black Hole swallow", star_gameObj.transform.position);
        }

        Vector3 anim_position = star_gameObj.transform.position;
        anim_position.z = GetComponentInChildren<SpriteRenderer>().transform.position.z - 0.1f; //Mettre l'animation sous le trou noir
        GameObject swallow_anim = Instantiate(m_swallow_animation, anim_position, Quaternion.Euler(-90, 0, 0));
        swallow_anim.transform.SetParent(gameObject.transform);
        swallow_anim.transform.localScale *= 2.5f;

        star_gameObj.SetActive(false);
        FindObjectOfType<Gravity_Manager>().Reset_Orbit_scripts();

        Deactivate_Button(star_gameObj);
        Destroy(swallow_anim, 2);

        // Both branches show the game-over text now and call Set_GameOver after 2 s through
        // Invoke, which looks the method up by name; when the orbit centre is swallowed, the disc
        // is hidden too.
        if (OrbitManager.m_object_in_orbit == star_gameObj)
        {
            //Affiche le texte "Perdu"
            GameManager.m_gameover_text.Set_GameOver_Text();

            Invoke("Set_GameOver", 2f);
        }
        else if (OrbitManager.m_orbit_arround == star_gameObj)
        {
            Disc disc = FindObjectOfType<Disc>();
            if (disc != null)
            {
                disc.gameObject.SetActive(false);
            }
            
            //Affiche le texte "Perdu"
            GameManager.m_gameover_text.Set_GameOver_Text();

            Invoke("Set_GameOver", 2f);
        }
    }

    void Deactivate_Button(GameObject p_gameObject)
    {
        m_SideMenu_script.Deactivate_Button(p_gameObject);

    }

    void Set_GameOver()
    {
        FindObjectOfType<GameManager>().Set_Game_Over(true);
    }

    public void Initiate_other_object()
    {
        
        // Only active Orbit objects are found, and each must carry a Type component; wormholes and
        // black holes are skipped.
        Orbit[] orbit_objects = FindObjectsOfType<Orbit>();
        m_other_objects = new List<Pair>();

        for(int i = 0; i < orbit_objects.Length; i++)
        {
            //On exclu du trou noir le vortex et le trou noir
            if (orbit_objects[i].gameObject.GetComponent<Type>().m_type != Type.Object_Type.Wormhole
                && orbit_objects[i].gameObject.GetComponent<Type>().m_type != Type.Object_Type.Black_Hole)
            {
                Pair pair = new Pair();
                pair.m_gameObject = orbit_objects[i].gameObject;
                pair.m_init_scale = orbit_objects[i].gameObject.transform.localScale;
                m_other_objects.Add(pair);
            }
        }
    }

    void Remove_other_object(Pair p_pair)
    {
        m_other_objects.Remove(p_pair);
    }

    void Show_other_GameObject()
    {
        Debug.Log("Voici tous les gameObject qui peuvent rapetisser a cause du trou noir :");
        foreach (Pair pair in m_other_objects)
        {
            Debug.Log(pair.m_gameObject.name);
        }
    }


    public float Get_Black_Hole_Time_Effect(Vector3 p_position)
    {
        // Uses full 3D distance, z included, unlike the x/y overload below.
        float distance = (transform.position - p_position).magnitude;
        // With the example above, distance 2.75 returns 1/2; inside 1.5 the result is
        // 1/m_max_effect, and beyond the outer radius it is 1.
        if (distance <= m_min_distance_to_effect)
        {
            //Affine
            if (distance >= m_max_distance_to_effect)
            {
                return 1f / (m_x0 + m_pente * distance);
            }
            else //Max effect
            {
                return 1f / m_max_effect;
            }
        }
        else
        {
            return 1f;
        }
    }

    public float Get_Black_Hole_Time_Effect(float p_x, float p_y)
    {
        // Only x and y count here, so a caller's z position does not change the result.
        float distance = Mathf.Sqrt((transform.position.x - p_x) * (transform.position.x - p_x) + (transform.position.y - p_y) * (transform.position.y - p_y));
        if (distance <= m_min_distance_to_effect)
        {
            if (distance >= m_max_distance_to_effect)
            {
                return 1f / (m_x0 + m_pente * distance);
            }
            else
            {
                return 1f / m_max_effect;
            }
        }
        else
        {
            return 1f;
        }
    }

    //Pour reset le level et reset toutes les tailles des objets
    public void Reset_All_Scale()
    {
        // Only pairs still in the list are restored; swallowed ones were removed in
        // Check_If_Objects_To_Remove.
        foreach (Pair pair in m_other_objects)
        {
            pair.m_gameObject.transform.localScale = pair.m_init_scale;
        }
    }
}

/// <summary>
/// Links an affected object to the local scale it had when registered, which is the base for
/// shrinking and resetting.
/// </summary>
public class Pair
{
    public GameObject m_gameObject;
    public Vector3 m_init_scale;
}
