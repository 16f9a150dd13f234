using UnityEngine;

public class InitGame : MonoBehaviour
{
    /// <summary>
    /// Awake clears the star to animate to -1 on each load of this scene, before any Start reads
    /// it.
    /// </summary>
    void Awake()
    {
        // We reset the star animation gameobject (for the moment, the serialization is not implemented, so the current animation will stay with this method)
        PlayerPrefs.SetInt("m_star_to_animate", -1);
    }
}
