using UnityEngine;

public class Particle_scale : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Kept at half the parent's scale every frame, so it follows parent scaling. The object
        // needs a parent.
        transform.localScale = 0.5f * transform.parent.localScale;
    }
}
