/*
 * Drives an optional hint button that, when pressed, shows a rotated triangle marker at
 * m_object_to_shoot for a few seconds while the button hides itself. Start places the button above
 * the force controller and builds the hidden triangle. It then deactivates the button unless the
 * try count has reached m_number_of_try_before_showing and hints are not switched off. Show_Hint
 * starts a coroutine that calls Reactivate_Hint after 3.7 seconds of unscaled time, and that call
 * brings the button back only while the game has not started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Hint : MonoBehaviour
{
    public Sprite m_Triangle_Sprite;
    public GameObject m_Triangle_prefab;
    GameObject m_Triangle_GameObject;
    public float m_rotation;
    public Vector3 m_Triangle_size;

    /// <summary>
    /// The button stays hidden while Between_Scene_Values.m_number_of_try is below this, so it
    /// first appears on the fourth try.
    /// </summary>
    protected const int m_number_of_try_before_showing = 4;

    public GameObject m_object_to_shoot;

    Button m_hint_button;
    Image m_button_image;
    GameManager m_GameManager;

    protected void Start() {

        // We get components
        m_hint_button = GetComponent<Button>();
        m_button_image = GetComponent<Image>();
        m_GameManager = FindObjectOfType<GameManager>();


        // We set the position of the button
        Set_Position();
        
        // We set the triangle
        Set_Triangle();

        // We set active
        if (Between_Scene_Values.m_number_of_try < m_number_of_try_before_showing) {
            gameObject.SetActive(false);
            return;
        }
        
        // A value of 1 means the player switched hints off; any other value leaves the button
        // active.
        if (Between_Scene_Values.m_saved_data.m_hint_activated == 1)
        {
            gameObject.SetActive(false);
            return;
        }
    }

    void Set_Position()
    {
        float force_controller_size;

        if (Between_Scene_Values.m_saved_data == null)
        {
            force_controller_size = 1.3f; // Default Value
        }
        else
        {
            force_controller_size = Between_Scene_Values.m_saved_data.m_force_controller_size;
        }

        // The height grows linearly with the saved controller size; with the default 1.3 the y
        // position is 1.3 * 216.83333 + 16.08 ≈ 297.96, while x is kept as it was.
        Vector2 new_position = new Vector2(GetComponent<RectTransform>().anchoredPosition.x, force_controller_size * 216.83333f + 16.08f);
        GetComponent<RectTransform>().anchoredPosition = new_position;
    }

    // Triangle is the arrow which shows the force controller
    void Set_Triangle()
    {
        m_Triangle_GameObject = Instantiate(m_Triangle_prefab);
        Vector3 position = m_object_to_shoot.transform.position;
        m_Triangle_GameObject.transform.position = new Vector3(position.x, position.y, 0);
        m_Triangle_GameObject.transform.Rotate(new Vector3(0, 0, m_rotation));
        m_Triangle_GameObject.transform.localScale = m_Triangle_size;
        m_Triangle_GameObject.SetActive(false);
    }

    public void Show_Hint()
    {
        // Unscaled time keeps the countdown running even when Time.timeScale is zero; deactivating
        // this GameObject, as Deactivate_Hint does, stops the coroutine so the button does not
        // come back.
        StartCoroutine(Reactivate_Hint_Button_After_X_Time(3.7f));

        m_Triangle_GameObject.SetActive(false); // We desactivate element so that on-enable() method will trigger. Otherwise on-enable() wouldn't trigger
        m_Triangle_GameObject.SetActive(true);

        // Only the button and its image are disabled, not the GameObject, so the coroutine started
        // above keeps running.
        m_hint_button.enabled = false;
        m_button_image.enabled = false;
    }

    IEnumerator Reactivate_Hint_Button_After_X_Time(float time_to_fade)
    {
        float timer = time_to_fade;
        while (timer > 0)
        {
            timer -= Time.unscaledDeltaTime;
            yield return 0;
        }
        Reactivate_Hint();
    }

    public void Deactivate_Hint() {
        m_Triangle_GameObject.SetActive(false);
        gameObject.SetActive(false);
    }

    protected void Reactivate_Hint()
    {
        // If the game started during the wait, the button stays hidden.
        if (!m_GameManager.Get_Game_Started())
        {
            gameObject.SetActive(true);
            m_hint_button.enabled = true;
            m_button_image.enabled = true;
        }
    }
}
