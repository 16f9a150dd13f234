/*
 * Draws a 1000-point horizontal line at y = -5 and animates its colour: white left of a moving
 * boundary and green right of it. Update advances the boundary 0.0005 per frame, wrapping to 0 at
 * 1, so one sweep takes 2000 frames.
 */
using UnityEngine;

public class Gradient_Color : MonoBehaviour {
    private LineRenderer m_lineRenderer;

    private Gradient g;
    private GradientColorKey[] gck;
    private float gck_position;
    private float gradient_gap = 0.001f;
	// Use this for initialization
	void Start () {
        g = new Gradient();
        gck = new GradientColorKey[4];
        g.mode = GradientMode.Blend;

        gck[0].color = Color.white;
        gck[0].time = gck_position; //0f

        gck[1].color = Color.white;
        gck[1].time = 0.0001f;

        gck[2].color = Color.green;
        gck[2].time = gck[1].time + gradient_gap;

        gck[3].color = Color.green;
        gck[3].time = 1f;

        g.colorKeys = gck;

        m_lineRenderer = GetComponent<LineRenderer>();
        m_lineRenderer.colorGradient = g;

        int length = 1000;
        m_lineRenderer.positionCount = length;
        float maximum = 30.5f;
        float increment = maximum/length;

        // Points start at x = -14.25 and step by 0.0305, so the last point sits near x = 16.22.
        for (int i=0; i<length; i++)
        {
            m_lineRenderer.SetPosition(i, new Vector3(-14.25f + (i*increment), -5,0));
        }


    }

    // Update is called once per frame
    void Update () {
        gck_position += 0.0005f;
        if (gck_position >= 1)
        {
            gck_position = 0f;
        }

        gck[1].time = gck_position;
        // The two middle keys stay gradient_gap apart, which makes the white-to-green blend a
        // near-hard edge.
        gck[2].time = gck_position + gradient_gap;

        g.colorKeys = gck;
        m_lineRenderer.colorGradient = g;
	}
}
