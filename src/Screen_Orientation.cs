/*
 * Every half second, starting at once, locks the screen to whichever landscape side the device
 * reports; any other device orientation leaves the screen orientation unchanged.
 */
using UnityEngine;

public class Screen_Orientation : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
        InvokeRepeating("Check_Screen_Orientation", 0.0f, 0.5f);
    }
    
    void Check_Screen_Orientation()
    {
        if (Input.deviceOrientation == DeviceOrientation.LandscapeLeft)
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.deviceOrientation == DeviceOrientation.LandscapeRight)
            Screen.orientation = ScreenOrientation.LandscapeRight;
    }
}
