/*
 * When m_trail is set, configures the TrailRenderer on this object in Start. It gives it an
 * additive particle material, a lifetime of m_time, a constant width of m_trail_width and no
 * shadows; otherwise the renderer keeps its own settings.
 */
using UnityEngine;

public class Trail : MonoBehaviour {

    public bool m_trail;
    private TrailRenderer m_trailRenderer;
    public float m_trail_width;
    public float m_time;

    void Start()
    {
        if (m_trail)
        {
            m_trailRenderer = GetComponent<TrailRenderer>();
            // Each object gets its own new material instance.
            m_trailRenderer.material = new Material(Shader.Find("Particles/Additive"));
            m_trailRenderer.time = m_time;
            m_trailRenderer.startWidth = m_trail_width;
            // Using the same start and end width gives a trail that does not taper.
            m_trailRenderer.endWidth = m_trail_width;
            m_trailRenderer.receiveShadows = false;
            m_trailRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
