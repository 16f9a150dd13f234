using UnityEngine;

public class Restore_Purchase : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Shown only on iOS and macOS players, and only while the game is not bought.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            //Si le joueur a déjà l'extension de vacance, le mettre GameObject à false pour le cacher
            if(Between_Scene_Values.m_saved_data.m_game_bought == 1)
            {
                gameObject.SetActive(false);
                return;
            }

            float l_camera_width = (float)Screen.width / (float)Screen.height;

            // x grows linearly with the aspect ratio. At 16:9 (about 1.778) it is about 909.7.
            transform.localPosition = new Vector3((539.0385f * l_camera_width) - 48.618f, transform.localPosition.y, transform.localPosition.z);
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }
    }
}
