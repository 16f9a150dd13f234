using UnityEngine;

public class Quality_Settings : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Sets 2x multisampling for the whole application, not just this scene, once this object
        // starts.
        QualitySettings.antiAliasing = 2;
    }
}
