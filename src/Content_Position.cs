/*
 * Keeps an object's position across scene loads: the static flag survives reloads, so the first
 * Start records the position and later ones restore it.
 */
using UnityEngine;


public class Content_Position : MonoBehaviour
{
	// Use this for initialization
	void Start ()
    {
        if (!m_initial_position_set)
        {
            m_initial_position_set = true;
            Between_Scene_Values.m_position = transform.position;
        }
        else
        {
            transform.position = Between_Scene_Values.m_position;
        }
    }

    static bool m_initial_position_set = false;
}
