/*
 * Resolves trigger contacts between typed bodies. OnTriggerEnter picks an outcome from the two
 * Object_Type values: a planet explosion, antimatter annihilation, a neutron-star blast or a
 * bounce. While two Suns or two Antimatter bodies stay in contact, OnTriggerStay bounces them each
 * frame until their centres are close enough or a timer runs out, then merges this body into the
 * other. Destructive outcomes remove bodies from the side menu, and losing the orbiting object or
 * the body it orbits shows the game-over text. Start must run first, since it builds the effect
 * instances and caches the managers the handlers use.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour
{
    /// <summary>
    /// Category of this body, read once in Start from its Type component; it selects every branch
    /// of the trigger handlers.
    /// </summary>
    private Type.Object_Type m_type;

    /// <summary>
    /// Set to a prefab in the inspector, then replaced in Start by a private inactive instance that
    /// Planet_Explosion moves here and fires.
    /// </summary>
    public GameObject m_explosion;  
    /// <summary>
    /// Swapped from prefab to instance like m_explosion, but only for Sun and Antimatter;
    /// Set_Fusion_Animation recolors and fires it.
    /// </summary>
    public GameObject m_fusion;
    /// <summary>
    /// Prefab spawned fresh at this position for each neutron-star explosion and destroyed 2 s
    /// later.
    /// </summary>
    public GameObject m_Neutron_Star_Explosion;
    /// <summary>
    /// Loaded from Resources by name in Start; if the prefab is absent it stays null and a message
    /// is logged.
    /// </summary>
    private GameObject m_antimatter_explosion;
    private LookAt m_lookAt;
    
    private Gravity_Manager m_Gravity_Manager;
    private GameObject m_orbit_arround;

    /// <summary>
    /// Set by the partner's script after it has bounced this pair. The next bounce call here clears
    /// it and does nothing, so a contact is resolved once rather than by both scripts.
    /// </summary>
    private bool m_collision_handled = false;

    /// <summary>
    /// Only Sun and Antimatter set these, both to 0.12, so other types keep 0. The pre value is
    /// used on the entering frame and after exit, the post value on staying frames.
    /// </summary>
    private float m_pre_collision_bounce_effect;
    private float m_post_collision_bounce_effect;

    /// <summary>
    /// The factor currently applied by the bounce handlers, switched between the pre and post
    /// values by the trigger callbacks.
    /// </summary>
    private float m_effective_bounce_effect;

    /// <summary>
    /// Seconds of lingering contact, added to in OnTriggerStay and reset on exit, on fusion and by
    /// each bounce this script applies.
    /// </summary>
    float m_time_since_collision = 0.0f;
    /// <summary>
    /// Sun pairs fuse after this many seconds of contact, antimatter pairs after half of it (1.5
    /// s).
    /// </summary>
    float m_time_to_fusion = 3.0f;

    private OrbitManager m_orbit_manager_script;

    private SideMenu m_SideMenu_script;

    /// <summary>
    /// Only compared in Handle_Sun_Collision to log strong impacts; no explosion follows from it.
    /// </summary>
    private float m_min_impact_for_explosion = 6.5f;


    void Start ()
    {
        m_type = GetComponent<Type>().m_type;
        m_lookAt = FindObjectOfType<LookAt>();

        m_explosion = Instantiate(m_explosion);
        m_explosion.GetComponent<Explosion>().Set_GameObject(gameObject);
        m_explosion.SetActive(false);

        // Only Suns and Antimatter can bounce or fuse, so only they get a fusion instance and a
        // nonzero bounce factor.
        if (m_type == Type.Object_Type.Sun || m_type == Type.Object_Type.Antimatter)
        {
            m_fusion = Instantiate(m_fusion);
            m_fusion.GetComponent<Fusion>().Set_GameObject(gameObject);
            m_fusion.SetActive(false);

            m_pre_collision_bounce_effect = 0.12f;
            m_post_collision_bounce_effect = 0.12f;
            m_effective_bounce_effect = m_pre_collision_bounce_effect;
        }

        m_Gravity_Manager = FindObjectOfType<Gravity_Manager>();
        m_SideMenu_script = FindObjectOfType<SideMenu>();

        Load_Antimatter_Explosion();
        m_orbit_manager_script = FindObjectOfType<OrbitManager>();

    }

   
	/// <summary>
	/// Picks one outcome per contact. The antimatter test comes first, so it overrides every type
	/// rule below. A planet ignores smaller planets: Small_Planet explodes on any typed contact,
	/// Normal_Planet ignores Small_Planet, and Big_Planet ignores Small and Normal. Each script
	/// handles only its own body, so in a two-planet crash the partner's own callback decides
	/// whether it also explodes.
	/// </summary>
	void OnTriggerEnter (Collider p_collision)
    {
        // Contacts with objects that lack a Type component are ignored.
        if (p_collision.gameObject.GetComponent<Type>() == null)
            return;

        Type.Object_Type o_type = p_collision.gameObject.GetComponent<Type>().m_type;

        if (Type.Antimatter_Collision(m_type, o_type))
        {
            Antimatter_collision(p_collision);
        }
        else if(m_type == Type.Object_Type.Small_Planet)
        {
            if(AudioManager.instance != null)
            {
                AudioManager.instance.Play("Small planet explosion", transform.position);
            }
            Planet_Explosion();
        }
        else if (m_type == Type.Object_Type.Normal_Planet)
        {
            if (o_type == Type.Object_Type.Small_Planet)
            {
                return;
                
            }
            else 
            {
                if (AudioManager.instance != null)
                {
                    AudioManager.instance.Play("Normal planet explosion", transform.position);
                }
                Planet_Explosion();
            }
            
        }
        else if (m_type == Type.Object_Type.Big_Planet)
        {
            if (o_type == Type.Object_Type.Small_Planet || o_type == Type.Object_Type.Normal_Planet)
            {
                return;
            }
            else 
            {
                if (AudioManager.instance != null)
                {
                    AudioManager.instance.Play("Big planet explosion", transform.position);
                }
                Planet_Explosion();
            }
        }
        else if (m_type == Type.Object_Type.Sun)
        {
            // Entering Sun–Sun contact bounces with the pre-collision factor; OnTriggerStay takes
            // over on later frames.
            if (o_type == Type.Object_Type.Sun)
            {
                m_effective_bounce_effect = m_pre_collision_bounce_effect;
                Handle_Sun_Collision(p_collision);
            }
        }
        else if (m_type == Type.Object_Type.Antimatter)
        {
            if (o_type == Type.Object_Type.Antimatter)
            {
                m_effective_bounce_effect = m_pre_collision_bounce_effect;
                Handle_Antimatter_Collision(p_collision);
            }
        }
        else if (m_type == Type.Object_Type.Neutron_Star)
        {
            // Two neutron stars both vanish; against a Sun only this star is deactivated here.
            if (o_type == Type.Object_Type.Neutron_Star)
            {
                Neutron_Star_Explosion(p_collision);
            }
            else if (o_type == Type.Object_Type.Sun)
            {
                Neutron_Star_vs_Sun_Explosion();
            }
        }


    }

    private void Load_Antimatter_Explosion()
    {
        m_antimatter_explosion = Resources.Load("Antimatter Explosion", typeof(GameObject)) as GameObject;
        if (m_antimatter_explosion == null)
        {
            Debug.Log("Collision Detection : Erreur lors du load de Antimatter Explosion, le prefab n'a pas ete trouve dans le dossier Resources");
        }
    }

    /// <summary>
    /// Annihilates both bodies: it spawns the antimatter explosion sized to this body, deactivates
    /// both, resets the orbit scripts and removes both buttons, then checks whether either body
    /// held an orbit role.
    /// </summary>
    public void Antimatter_collision(Collider p_other)
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Antimatter explosion", transform.position);
        }

        GameObject explosion = Instantiate(m_antimatter_explosion, this.gameObject.transform.position, Quaternion.identity);
        // The prefab's scale is multiplied by this body's x scale over 1.85, so a body of scale
        // 3.7 gets an explosion twice the prefab size.
        explosion.transform.localScale *= this.gameObject.transform.localScale.x/1.85f;
        gameObject.SetActive(false);
        p_other.gameObject.SetActive(false);

        FindObjectOfType<Gravity_Manager>().Reset_Orbit_scripts();
        Destroy(explosion, 2.0f);

        Deactivate_Button(gameObject);
        Deactivate_Button(p_other.gameObject);

        // Losing the orbiting object clears the orbit lines; losing the centre body hides the Disc
        // instead. In both cases the game-over text shows now, and Set_GameOver runs 2 s later
        // through Invoke by name, so that string must match the method name.
        if (OrbitManager.m_object_in_orbit == gameObject || OrbitManager.m_object_in_orbit == p_other.gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);

            m_orbit_manager_script.Clear_Lines();
            m_orbit_manager_script.Deactivate_Variable_Lines();
            return;
        }

        if (OrbitManager.m_orbit_arround == gameObject || OrbitManager.m_orbit_arround == p_other.gameObject)
        {
            Disc disc = FindObjectOfType<Disc>();
            if (disc != null)
            {
                disc.gameObject.SetActive(false);
            }
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);
            return;
        }


    }

    /// <summary>
    /// Works like Neutron_Star_Explosion, but only this star is removed, so only its own orbit
    /// roles are checked.
    /// </summary>
    private void Neutron_Star_vs_Sun_Explosion()
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Neutron Star Explosion", transform.position);
        }

        GameObject explosion = Instantiate(m_Neutron_Star_Explosion, this.gameObject.transform.position, Quaternion.identity);
        gameObject.SetActive(false);

        FindObjectOfType<Gravity_Manager>().Reset_Orbit_scripts();
        Destroy(explosion, 2.0f);

        Deactivate_Button(gameObject);

        if (OrbitManager.m_object_in_orbit == gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);

            m_orbit_manager_script.Clear_Lines();
            m_orbit_manager_script.Deactivate_Variable_Lines();
            return;
        }

        else if (OrbitManager.m_orbit_arround == gameObject)
        {
            Disc disc = FindObjectOfType<Disc>();
            if (disc != null)
            {
                disc.gameObject.SetActive(false);
            }
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);
            return;
        }

    }

    private void Neutron_Star_Explosion(Collider p_other)
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Neutron Star Explosion", transform.position);
        }

        GameObject explosion = Instantiate(m_Neutron_Star_Explosion, this.gameObject.transform.position, Quaternion.identity);
        gameObject.SetActive(false);
        p_other.gameObject.SetActive(false);

        FindObjectOfType<Gravity_Manager>().Reset_Orbit_scripts();
        Destroy(explosion, 2.0f);

        Deactivate_Button(gameObject);
        Deactivate_Button(p_other.gameObject);

        if (OrbitManager.m_object_in_orbit == gameObject || OrbitManager.m_object_in_orbit == p_other.gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);

            m_orbit_manager_script.Clear_Lines();
            m_orbit_manager_script.Deactivate_Variable_Lines();
            return;
        }

        if (OrbitManager.m_orbit_arround == gameObject || OrbitManager.m_orbit_arround == p_other.gameObject)
        {
            Disc disc = FindObjectOfType<Disc>();
            if (disc != null)
            {
                disc.gameObject.SetActive(false);
            }
            GameManager.m_gameover_text.Set_GameOver_Text();
            Invoke("Set_GameOver", 2.0f);
            return;
        }


    }

    /// <summary>
    /// Runs 2 s after a losing collision through Invoke, and sets game over only if this body is
    /// still inactive at that moment.
    /// </summary>
    private void Set_GameOver()
    {
        if (!gameObject.activeSelf)
        {
            FindObjectOfType<GameManager>().Set_Game_Over(true);

        }
    }


    /// <summary>
    /// While two Suns or two Antimatter bodies overlap, each frame either fuses them or bounces
    /// them again with the post-collision factor. Suns fuse once their centres are within 0.43667
    /// times the smaller x scale (scales 2 and 3 give 0.87334), or after 3 s of contact. Antimatter
    /// pairs fuse within 0.7 units or after 1.5 s.
    /// </summary>
    void OnTriggerStay (Collider other)
    {
        // Colliders without a Type component are ignored, as in OnTriggerEnter.
        if (other.gameObject.GetComponent<Type>() == null)
            return;

        if (m_type == Type.Object_Type.Sun)
        {
            Type.Object_Type o_type = other.gameObject.GetComponent<Type>().m_type;

            if (o_type == Type.Object_Type.Sun)
            {
                float dist_between_two_centers = (other.transform.position - this.gameObject.transform.position).magnitude;
                float min_dist_for_fusion = 0.43667f * Mathf.Min(transform.localScale.x, other.transform.localScale.x);

                // Handle_Sun_Collision resets this timer whenever it applies a bounce, so the
                // timer grows across frames only while the handled flag makes this side skip.
                m_time_since_collision += Time.deltaTime;

                if (dist_between_two_centers <= min_dist_for_fusion || m_time_since_collision >= m_time_to_fusion)
                {
                    m_time_since_collision = 0.0f;

                    // Fusion into the partner happens only if the partner is still active, and the
                    // return skips the bounce on the fusing frame.
                    if (other.gameObject.activeSelf)
                    {
                        Fusion(other);
                    }
                    return;
                }

                m_effective_bounce_effect = m_post_collision_bounce_effect;
                Handle_Sun_Collision(other);

            }
        }
        else if (m_type == Type.Object_Type.Antimatter)
        {
            Type.Object_Type o_type = other.gameObject.GetComponent<Type>().m_type;

            if (o_type == Type.Object_Type.Antimatter)
            {
                float dist_between_two_centers = (other.transform.position - this.gameObject.transform.position).magnitude;
                float min_dist_for_fusion = 0.7f;

                m_time_since_collision += Time.deltaTime;

                if (dist_between_two_centers <= min_dist_for_fusion || m_time_since_collision >= m_time_to_fusion / 2.0f)
                {
                    m_time_since_collision = 0.0f;

                    if (other.gameObject.activeSelf)
                    {
                        Antimatter_Fusion(other);
                    }
                    return;
                }

                m_effective_bounce_effect = m_post_collision_bounce_effect;
                Handle_Antimatter_Collision(other);

            }
        }

    }

    /// <summary>
    /// Merges this antimatter body into the other. The other takes the summed mass, moves half the
    /// world offset toward this body, takes the average velocity and grows 1.4999999 times in
    /// scale. This body is removed from the gravity manager and the side menu.
    /// </summary>
    private void Antimatter_Fusion(Collider other)
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Sun fusion", transform.position);
        }


        other.GetComponent<Orbit>().m_mass = other.GetComponent<Orbit>().m_mass + gameObject.GetComponent<Orbit>().m_mass;
        other.transform.localPosition = other.transform.localPosition + (gameObject.transform.position - other.transform.position) / 2.0f;
        other.GetComponent<Orbit>().Set_Velocity((other.GetComponent<Orbit>().Get_Velocity() + gameObject.GetComponent<Orbit>().Get_Velocity()) / 2.0f);

        m_Gravity_Manager.Remove_Object(this.gameObject);

        Deactivate_Button(this.gameObject);



        // The centre role passes to the survivor before the game-over test, and the camera follows
        // the survivor if it was looking at this body.
        if (OrbitManager.m_orbit_arround == gameObject)
        {
            OrbitManager.m_orbit_arround = other.gameObject;
        }
        if (m_SideMenu_script.Camera_Curently_Looking_At() == gameObject)
        {
            m_SideMenu_script.Call_Look_At(other.gameObject);
        }

        other.transform.localScale *= 1.4999999f;

        Handle_camera();

        m_time_since_collision = 0.0f;

        bool gameOver = false;

        // After that reassignment, the two tests together end the game whenever either body held
        // the orbiting or the centre role. Sun fusion differs: it hands both roles on and play
        // continues.
        if (OrbitManager.m_orbit_arround == gameObject || OrbitManager.m_object_in_orbit == other.gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();
            gameOver = true;
        }

        else if (OrbitManager.m_orbit_arround == other.gameObject || OrbitManager.m_object_in_orbit == gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();
            gameOver = true;
        }

        // The fusion particles fade from black to gray to black.
        Set_Fusion_Animation(other, Color.black, Color.gray, Color.black, gameOver);
    }

    /// <summary>
    /// Merges this Sun into the other. The survivor gets the mixed color code, matching material,
    /// emission and halo colors, a mass and scale from Sun_Color, the halfway position and the
    /// average velocity. This Sun is removed from the gravity manager and the side menu.
    /// </summary>
    private void Fusion(Collider other)
    {
        if (AudioManager.instance != null)
        {
            AudioManager.instance.Play("Sun fusion", transform.position);
        }

        // Both old colors are read before mixing, so the animation can run from each old color to
        // the new one.
        Color color_1 = GetComponent<Sun_Color>().Get_Color_From_Color_Code();
        Color color_2 = other.GetComponent<Sun_Color>().Get_Color_From_Color_Code();

        Sun_Color.Suns_Color new_color = other.GetComponent<Sun_Color>().Color_Mix(GetComponent<Sun_Color>().m_sun_color, other.GetComponent<Sun_Color>().m_sun_color);
        Color color = other.GetComponent<Sun_Color>().Set_new_color(new_color);

        other.gameObject.GetComponent<Renderer>().material.color = color;
        other.gameObject.GetComponent<Renderer>().material.SetColor("_EmissionColor", other.GetComponent<Sun_Color>().Get_Emission_Color());
        other.gameObject.GetComponent<Sun_Emission>().Set_Emission_Color(other.GetComponent<Sun_Color>().Get_Emission_Color());

        other.gameObject.GetComponent<Type>().Get_Halo().GetComponent<Animate_Halo>().Set_Color(color);

        other.transform.GetComponent<Sun_Color>().Set_Mass();

        other.transform.localPosition = other.transform.localPosition + (gameObject.transform.position - other.transform.position) / 2.0f;
        other.GetComponent<Orbit>().Set_Velocity((other.GetComponent<Orbit>().Get_Velocity() + gameObject.GetComponent<Orbit>().Get_Velocity())/2.0f);

        other.GetComponent<Sun_Color>().Set_Scale();

        other.gameObject.GetComponent<Type>().Get_Halo().GetComponent<Animate_Halo>().Set_Scale(new_color);

        m_Gravity_Manager.Remove_Object(this.gameObject);

        Deactivate_Button(this.gameObject);

        // Both orbit roles pass to the survivor, so a sun fusion never ends the game here.
        if(OrbitManager.m_orbit_arround == gameObject)
        {
            OrbitManager.m_orbit_arround = other.gameObject;
        }
        if (OrbitManager.m_object_in_orbit == gameObject)
        {
            OrbitManager.m_object_in_orbit = other.gameObject;
        }

        if (m_SideMenu_script.Camera_Curently_Looking_At() == gameObject)
        {
            m_SideMenu_script.Call_Look_At(other.gameObject);
        }
        m_SideMenu_script.Change_Image_Button_Color(other.gameObject, new_color);


        Handle_camera();

        m_time_since_collision = 0.0f;

        Set_Fusion_Animation(other, color_1, color_2, color);
        

    }

    /// <summary>
    /// Builds a gradient with the three colors at 0, 0.3 and 0.6 of particle lifetime and alpha
    /// falling from 1 to 0 over the whole lifetime. It applies the gradient to the fusion
    /// particles, attaches the effect to the surviving body and starts it; Antimatter passes 2.0 as
    /// an extra argument. m_fusion exists only for Sun and Antimatter, the only types that reach
    /// this method.
    /// </summary>
    private void Set_Fusion_Animation(Collider other, Color p_color_1, Color p_color_2, Color p_color_3, bool p_gameOver= false)
    {

        Gradient gradient = new Gradient();

        GradientColorKey[] colorKeys = new GradientColorKey[3];
        colorKeys[0].color = p_color_1;
        colorKeys[0].time = 0.0f;
        colorKeys[1].color = p_color_2;
        colorKeys[1].time = 0.3f;
        colorKeys[2].color = p_color_3;
        colorKeys[2].time = 0.6f;

        GradientAlphaKey[] alphaKeys = new GradientAlphaKey[2];
        alphaKeys[0].alpha = 1.0f;
        alphaKeys[0].time = 0.0f;
        alphaKeys[1].alpha = 0.0f;
        alphaKeys[1].time = 1.0f;

        gradient.SetKeys(colorKeys, alphaKeys);

        var col = m_fusion.GetComponent<ParticleSystem>().colorOverLifetime;
        col.enabled = true;
        col.color = gradient;




        m_fusion.GetComponent<Fusion>().Set_GameObject(other.gameObject);
        if (m_type == Type.Object_Type.Sun)
        {
            m_fusion.GetComponent<Fusion>().Start_Explosion(p_gameOver);
        }
        else if (m_type == Type.Object_Type.Antimatter)
        {
            m_fusion.GetComponent<Fusion>().Start_Explosion(2.0f, p_gameOver);
        }
    }

    /// <summary>
    /// Leaving any contact restores the entry bounce factor and clears the fusion timer, whatever
    /// the other body's type.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        m_effective_bounce_effect = m_pre_collision_bounce_effect;
        m_time_since_collision = 0.0f;
    }

    /// <summary>
    /// Exchanges momentum along the line of centres; normVec points from the other body to this
    /// one. m is twice the difference of the normal velocity components over the total mass, and
    /// each velocity shifts along normVec by the bounce factor times m times the partner's mass.
    /// With masses 1 and 1, normal components 2 and -2 and factor 0.12: m = 2*4/2 = 4, so this body
    /// loses 0.48 along normVec and the other gains 0.48.
    /// </summary>
    private void Handle_Sun_Collision(Collider other)
    {
        if (m_collision_handled)
        {
           m_collision_handled = false;
           return;
        }

        // Marks the partner so its own call for this contact skips.
        other.GetComponent<CollisionDetection>().Set_Collision_Handle(true);
        
        Orbit this_orbit = GetComponent<Orbit>();
        Orbit other_orbit = other.GetComponent<Orbit>();

        Vector3 normVec = transform.position - other.transform.position;
        normVec.Normalize();

        float vel1 = Vector3.Dot(this_orbit.Get_Velocity(), normVec);

        float vel2 = Vector3.Dot(other_orbit.Get_Velocity(), normVec);

        float m = 2.0f * (vel1 - vel2) / (this_orbit.Get_Mass() + other_orbit.Get_Mass());

        Vector3 new_vel_1 = this_orbit.Get_Velocity() - m_effective_bounce_effect * m * other_orbit.Get_Mass() * normVec;
        Vector3 new_vel_2 = other_orbit.Get_Velocity() + m_effective_bounce_effect * m * this_orbit.Get_Mass() * normVec;

        // Impacts above the threshold are only logged.
        if ((m * this_orbit.Get_Mass() * normVec).magnitude >= m_min_impact_for_explosion)
        {
            Debug.Log("Explosion : " + m * this_orbit.Get_Mass() * normVec);
        }
        
        if ((m * other_orbit.Get_Mass() * normVec).magnitude >= m_min_impact_for_explosion)
        {
            Debug.Log("Explosion : " + m * other_orbit.Get_Mass() * normVec);
        }
        

        GetComponent<Orbit>().Set_Velocity(new_vel_1);
        other.GetComponent<Orbit>().Set_Velocity(new_vel_2);

        m_time_since_collision = 0.0f;
    }

    /// <summary>
    /// Applies the same impulse as Handle_Sun_Collision, without the impact logging.
    /// </summary>
    private void Handle_Antimatter_Collision(Collider other)
    {
        if (m_collision_handled)
        {
            m_collision_handled = false;
            return;
        }

        other.GetComponent<CollisionDetection>().Set_Collision_Handle(true);

        Orbit this_orbit = GetComponent<Orbit>();
        Orbit other_orbit = other.GetComponent<Orbit>();

        Vector3 normVec = transform.position - other.transform.position;
        normVec.Normalize();

        float vel1 = Vector3.Dot(this_orbit.Get_Velocity(), normVec);

        float vel2 = Vector3.Dot(other_orbit.Get_Velocity(), normVec);

        float m = 2.0f * (vel1 - vel2) / (this_orbit.Get_Mass() + other_orbit.Get_Mass());

        Vector3 new_vel_1 = this_orbit.Get_Velocity() - m_effective_bounce_effect * m * other_orbit.Get_Mass() * normVec;
        Vector3 new_vel_2 = other_orbit.Get_Velocity() + m_effective_bounce_effect * m * this_orbit.Get_Mass() * normVec;

        GetComponent<Orbit>().Set_Velocity(new_vel_1);
        other.GetComponent<Orbit>().Set_Velocity(new_vel_2);

        m_time_since_collision = 0.0f;
    }

    /// <summary>
    /// Moves the pooled explosion here and fires it, passing whether this body was the orbiting
    /// object or its centre. In either case the game-over text appears and the orbit lines are
    /// cleared; for the centre, the Disc is also hidden. The body then leaves the gravity manager
    /// and the side menu. This method does not deactivate the body itself.
    /// </summary>
    public void Planet_Explosion()
    {
        m_explosion.transform.position = transform.position;
        Handle_camera();

        bool jeu_perdu = false;

        if(OrbitManager.m_object_in_orbit == gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();

            m_orbit_manager_script.Clear_Lines();
            m_orbit_manager_script.Deactivate_Variable_Lines();
            jeu_perdu = true;
        }
        else if(OrbitManager.m_orbit_arround == gameObject)
        {
            GameManager.m_gameover_text.Set_GameOver_Text();

            m_orbit_manager_script.Clear_Lines();
            m_orbit_manager_script.Deactivate_Variable_Lines();

            Disc disc = FindObjectOfType<Disc>();
            if (disc != null)
            {
                disc.gameObject.SetActive(false);
            }
            jeu_perdu = true;
        }

        m_explosion.GetComponent<Explosion>().Start_Explosion(jeu_perdu);

        m_Gravity_Manager.Remove_Object(this.gameObject);
        Deactivate_Button(this.gameObject);


    }

    private void Deactivate_Button(GameObject p_gameObject)
    {
        m_SideMenu_script.Deactivate_Button(p_gameObject);
    }

    private void Handle_camera()
    {
        if (m_lookAt.Get_If_Manual())
        {
            return;
        }
        
    }

    /// <summary>
    /// Called by the partner's bounce handler; see m_collision_handled.
    /// </summary>
    public void Set_Collision_Handle(bool p_bool)
    {
        m_collision_handled = p_bool;
    }

}
