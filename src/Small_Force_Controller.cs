/*
 * Builds at run time a screen-space overlay panel in the lower-left corner, with "Force" and
 * "Angle" labels and four +/- buttons that adjust the Arrow flagged m_adjustableArrow.
 * Initiate_Controller must run before Activate, Deactivate, Is_Over_Controller or any button
 * handler, because it creates the canvas, panel, buttons and arrow reference they use. The panel's
 * height is 20% of the screen height times the controller size, and its width is 5/3 of that
 * height. Each handler is wired to a My_Button onClick, scales its step by unscaled frame time and
 * records that a force or angle button was used.
 */
using UnityEngine;
using UnityEngine.UI;

public class Small_Force_Controller : MonoBehaviour
{
    /// <summary>
    /// Multiplier on the base 20% height. It is 1.3 when there is no saved data, otherwise the
    /// saved m_force_controller_size.
    /// </summary>
    private float m_controller_size; // 1.0f == taille défault
    // Size par rapport à la taille de l'écran
    private float m_pct_window_width;   // Pourcentage de la fenêtre en largeur relativement à la fenêtre en hauteur
    private float m_pct_window_height;  // Pourcentage de la fenêtre en hauteur relativement à la fenêtre en hauteur
    /// <summary>
    /// The panel keeps a 5:3 pixel shape whatever the screen's own aspect ratio is.
    /// </summary>
    private float m_ratio = 5.0f / 3.0f;   // ration voulu, en largeur : hauteur

    public float m_force_sensibility;
    public float m_angle_sensibility;
    
    private GameObject m_canvas;
    private GameObject m_panel;
    
    public Font m_font;
    private GameObject m_Force_Text_GameObject;
    private GameObject m_Angle_Text_GameObject;
    
    public GameObject m_Add_Force_button_prefab;
    public GameObject m_Remove_Force_button_prefab;
    public GameObject m_Add_Angle_button_prefab;
    public GameObject m_Remove_Angle_button_prefab;
    public GameObject m_Change_Arrow_Right_prefab;
    public GameObject m_Change_Arrow_Left_prefab;

    /// <summary>
    /// Created from the prefabs in Add_Force_Angle_Button and null until Initiate_Controller runs.
    /// </summary>
    GameObject m_Add_Force_Button;
    GameObject m_Remove_Force_Button;
    GameObject m_Add_Angle_Button;
    GameObject m_Remove_Angle_Button;
    GameObject m_Controller_Border;

    public Sprite m_Border_Sprite;

    private Arrow m_adjustable_arrow;
    private Camera m_camera;

    public Sprite m_Add_Force_Second_Sprite;
    public Sprite m_Remove_Force_Second_Sprite;
    public Sprite m_Add_Angle_Second_Sprite;
    public Sprite m_Remove_Angle_Second_Sprite;

    /// <summary>
    /// Set true by the first use of a force or angle button. Nothing in this class sets them back
    /// to false; they are read through the two getters at the end.
    /// </summary>
    private bool m_Force_Buttons_Pressed;
    private bool m_Angle_Buttons_Pressed;

    // Use this for initialization
    void Start ()
    {
        // Is_Over_Controller uses this camera for its screen-to-world conversion.
        m_camera = FindObjectOfType<Camera>();
    }

    /// <summary>
    /// Returns every button to its first sprite before hiding the canvas, so the buttons show their
    /// first sprite when Activate shows the canvas again.
    /// </summary>
    public void Deactivate()
    {
        m_Add_Force_Button.GetComponent<My_Button>().Reset_To_First_Sprite();
        m_Remove_Force_Button.GetComponent<My_Button>().Reset_To_First_Sprite();
        m_Add_Angle_Button.GetComponent<My_Button>().Reset_To_First_Sprite();
        m_Remove_Angle_Button.GetComponent<My_Button>().Reset_To_First_Sprite();

        m_canvas.SetActive(false);
    }

    public void Activate()
    {
        m_canvas.SetActive(true);
    }
    
    /// <summary>
    /// The order matters. The panel must exist before it is sized, and it must be sized before it
    /// is positioned and before the border copies its size. The labels and buttons then lay
    /// themselves out from the same percentages.
    /// </summary>
    public void Initiate_Controller()
    {
        if (Between_Scene_Values.m_saved_data == null)
            m_controller_size = 1.3f;
        else
            m_controller_size = Between_Scene_Values.m_saved_data.m_force_controller_size;

        m_pct_window_height = 0.2f * m_controller_size;                                                           // Pourcentage de la fenêtre en hauteur relativement à la fenêtre en hauteur
        // Example at 1920x1080 with size 1.3: height pct = 0.26, so the panel is 280.8 px tall;
        // width pct = 1080 * 0.26 * 5/3 / 1920 = 0.24375, so the panel is 468 px wide.
        m_pct_window_width = (Screen.height * m_pct_window_height * m_ratio) / Screen.width;      // Pourcentage de la fenêtre en largeur relativement à la fenêtre en hauteur

        Set_Active_Arrow();
        Initiate_panel();
        Set_Panel_Size();
        Set_Panel_Position();
        Add_Border();

        Add_Force_Text();
        Add_Angle_Text();

        Add_Force_Angle_Button();
    }

    private void Initiate_panel()
    {
        // Sorting order 1 draws this canvas above order-0 canvases and below the SceneFader canvas
        // at 9999.
        m_canvas = new GameObject("Force Controller Canvas");

        Canvas canvas = m_canvas.AddComponent<Canvas>();
        canvas.renderMode = RenderMode.ScreenSpaceOverlay;
        canvas.sortingOrder = 1;

        m_canvas.AddComponent<CanvasScaler>();
        m_canvas.AddComponent<GraphicRaycaster>();

        m_panel = new GameObject("Panel");
        m_panel.AddComponent<CanvasRenderer>();
        Image image = m_panel.AddComponent<Image>();
        image.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);                                                                               // ENLEVER LE 0.0 SI ON VEUT AJOUTER UN BACKGROUND
        // With worldPositionStays set to false, the panel keeps its own local layout instead of
        // being shifted to preserve a world position.
        m_panel.transform.SetParent(m_canvas.transform, false);
    }

    private void Set_Panel_Size()
    {
        // With the default centered anchors and the CanvasScaler's default constant pixel size,
        // sizeDelta is the panel's size in screen pixels.
        m_panel.GetComponent<RectTransform>().sizeDelta = new Vector2(Screen.width * m_pct_window_width, Screen.height * m_pct_window_height);
    }

    private void Set_Panel_Position()
    {
        // The local origin is the canvas centre. Adding half the panel size to -W/2 and -H/2 puts
        // the panel's left and bottom edges on the screen edges, and 9.16 px scaled from a
        // 1920-wide reference moves it a little further left. At 1920x1080 this gives (-735.16,
        // -399.6).
        m_panel.GetComponent<RectTransform>().localPosition = new Vector3(
            Screen.width / -2.0f + (m_panel.GetComponent<RectTransform>().sizeDelta.x) / 2.0f - 9.16f * Screen.width / 1920.0f,
            Screen.height / -2.0f + (m_panel.GetComponent<RectTransform>().sizeDelta.y) / 2.0f,
            0.0f);
    }

    private void Add_Border()
    {
        m_Controller_Border = new GameObject("Controller Border");
        // Local position and size are set after parenting, so the border sits centred on the panel
        // at exactly the panel's size.
        m_Controller_Border.transform.SetParent(m_panel.transform);
        m_Controller_Border.AddComponent<Image>();

        m_Controller_Border.GetComponent<RectTransform>().localPosition = new Vector3(0, 0.0f, 0);
        m_Controller_Border.GetComponent<RectTransform>().sizeDelta = m_panel.GetComponent<RectTransform>().sizeDelta;

        m_Controller_Border.GetComponent<Image>().sprite = m_Border_Sprite;
        m_Controller_Border.GetComponent<Image>().color = Color.white;
    }

    private void Add_Force_Text()
    {
        m_Force_Text_GameObject = new GameObject("Force Text");
        m_Force_Text_GameObject.transform.parent = m_panel.transform;
        Text text = m_Force_Text_GameObject.AddComponent<Text>();
        text.font = m_font;
        text.text = "Force";
        text.color = Color.white;
        // Places the label at the centre of the panel's top half, a quarter of the panel height
        // above the middle, then lowers it by 13 px scaled to screen width and rounded up. At
        // 280.8 px tall this gives y = 70.2 - 13 = 57.2. The Angle label mirrors this in the
        // bottom half and is raised by 7 px.
        m_Force_Text_GameObject.GetComponent<RectTransform>().localPosition = new Vector3(
            0.0f,
            Screen.height * m_pct_window_height / 4.0f                                              // True position
                - Mathf.CeilToInt(Screen.width / 1920.0f * 13.0f),  // Minus the
            0.0f);
        m_Force_Text_GameObject.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.width * m_pct_window_width, Screen.height * m_pct_window_height / 2.0f);
        text.alignment = TextAnchor.MiddleCenter;
        text.alignByGeometry = true;
        text.horizontalOverflow = HorizontalWrapMode.Overflow;
        text.verticalOverflow = VerticalWrapMode.Overflow;

        // The font is 40 px at a 1080 px screen height, times the controller size. At 1080 and 1.3
        // this gives ceil(52) = 52.
        text.fontSize = Mathf.CeilToInt(Screen.height / 1080.0f * 40.0f * m_controller_size);
    }

    private void Add_Angle_Text()
    {
        m_Angle_Text_GameObject = new GameObject("Angle Text");
        m_Angle_Text_GameObject.transform.parent = m_panel.transform;
        Text text = m_Angle_Text_GameObject.AddComponent<Text>();
        text.font = m_font;
        text.text = "Angle";
        text.color = Color.white;
        m_Angle_Text_GameObject.GetComponent<RectTransform>().localPosition = new Vector3(
            0.0f,
            Screen.height * m_pct_window_height / -4.0f                                                 // True position
                + Mathf.CeilToInt(Screen.width / 1920.0f * 7.0f),                    // Minus the
            0.0f);
        m_Angle_Text_GameObject.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.width * m_pct_window_width, Screen.height * m_pct_window_height / 2.0f);
        text.alignment = TextAnchor.MiddleCenter;
        text.alignByGeometry = true;
        text.horizontalOverflow = HorizontalWrapMode.Overflow;
        text.verticalOverflow = VerticalWrapMode.Overflow;

        text.fontSize = Mathf.CeilToInt(Screen.height / 1080.0f * 40.0f * m_controller_size);
    }

    /// <summary>
    /// Lays the four buttons out as a 2x2 grid of squares whose side is half the panel height. Add
    /// buttons are on the right and Remove buttons on the left, with the force row on top and the
    /// angle row below. Each button gets a My_Button whose onClick calls the matching handler, plus
    /// its second sprite.
    /// </summary>
    private void Add_Force_Angle_Button()
    {
        // FORCE : +/-
        m_Add_Force_Button = Instantiate(m_Add_Force_button_prefab);
        m_Add_Force_Button.name = "Add Force Button";
        m_Add_Force_Button.transform.SetParent(m_panel.transform);
        // At 1920x1080 and size 1.3: x = 468/2 - 280.8/4 - 11 = 152.8 and y = 70.2 - 11 = 59.2,
        // which places the button in the top-right quarter, 11 px in from the edges.
        m_Add_Force_Button.GetComponent<RectTransform>().localPosition = new Vector3(
            Screen.width * m_pct_window_width / 2.0f                                                        // True position
                - Screen.height * m_pct_window_height / 4.0f                                                // Minus the distance of its Width
                - Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),                   // Minus the distance from the edge
            Screen.height / 4.0f * m_pct_window_height 
            - Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),
            0.0f);
        m_Add_Force_Button.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.height * m_pct_window_height / 2.0f, Screen.height * m_pct_window_height / 2.0f);
        // Scaling to 0.85 shrinks each 140.4 px square to about 119 px on screen, leaving gaps
        // between the buttons.
        m_Add_Force_Button.GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, 0.85f);

        m_Add_Force_Button.AddComponent<My_Button>();
        m_Add_Force_Button.GetComponent<My_Button>().onClick.AddListener(Add_Force);
        m_Add_Force_Button.GetComponent<My_Button>().m_second_sprite = m_Add_Force_Second_Sprite;
        // This ColorBlock is read from the first button, with pressed and disabled set to white so
        // a press does not tint the button, and then copied to all four buttons.
        ColorBlock colors = m_Add_Force_Button.GetComponent<Button>().colors;
        colors.pressedColor = Color.white;
        colors.disabledColor = Color.white;
        m_Add_Force_Button.GetComponent<Button>().colors = colors;

        m_Remove_Force_Button = Instantiate(m_Remove_Force_button_prefab);
        m_Remove_Force_Button.name = "Remove Force Button";
        m_Remove_Force_Button.transform.SetParent(m_panel.transform);
        m_Remove_Force_Button.GetComponent<RectTransform>().localPosition = new Vector3(
            Screen.width * m_pct_window_width / -2.0f                                                       // True position
                + Screen.height * m_pct_window_height / 4.0f                                                // PLUS the distance of its Width
                + Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),                   // Minus the
            Screen.height / 4.0f * m_pct_window_height - Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),
            0.0f);
        m_Remove_Force_Button.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.height * m_pct_window_height / 2.0f, Screen.height * m_pct_window_height / 2.0f);
        m_Remove_Force_Button.GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, 0.85f);

        m_Remove_Force_Button.AddComponent<My_Button>();
        m_Remove_Force_Button.GetComponent<My_Button>().onClick.AddListener(Remove_Force);
        m_Remove_Force_Button.GetComponent<My_Button>().m_second_sprite = m_Remove_Force_Second_Sprite;
        m_Remove_Force_Button.GetComponent<Button>().colors = colors;

        // ANGLE : = +/-
        m_Add_Angle_Button = Instantiate(m_Add_Angle_button_prefab);
        m_Add_Angle_Button.name = "Add Angle Button";
        m_Add_Angle_Button.transform.SetParent(m_panel.transform);
        // The angle row is centred on the bottom half, with no extra vertical offset, unlike the
        // force row, which is lowered by 11 px.
        m_Add_Angle_Button.GetComponent<RectTransform>().localPosition = new Vector3(
            Screen.width * m_pct_window_width / 2.0f                                                        // True position
                - Screen.height * m_pct_window_height / 4.0f                                                // Minus the distance of its Width
                - Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),                   // Minus the distance from the edge 
            Screen.height / -4.0f * m_pct_window_height
            + Screen.width / 1920.0f * 0.0f,
            0.0f);
        m_Add_Angle_Button.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.height * m_pct_window_height / 2.0f, Screen.height * m_pct_window_height / 2.0f);
        m_Add_Angle_Button.GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, 0.85f);

        m_Add_Angle_Button.AddComponent<My_Button>();
        m_Add_Angle_Button.GetComponent<My_Button>().onClick.AddListener(Add_Angle);
        m_Add_Angle_Button.GetComponent<My_Button>().m_second_sprite = m_Add_Angle_Second_Sprite;

        m_Add_Angle_Button.GetComponent<Button>().colors = colors;

        m_Remove_Angle_Button = Instantiate(m_Remove_Angle_button_prefab);
        m_Remove_Angle_Button.name = "Remove Angle Button";
        m_Remove_Angle_Button.transform.SetParent(m_panel.transform);
        m_Remove_Angle_Button.GetComponent<RectTransform>().localPosition = new Vector3(
            Screen.width * m_pct_window_width / -2.0f                                                       // True position
                + Screen.height * m_pct_window_height / 4.0f                                                // PLUS the distance of its Width
                + Mathf.CeilToInt(Screen.width / 1920.0f * 11.0f),                   // Minus the distance from the edge
            Screen.height / -4.0f * m_pct_window_height
            + Screen.width / 1920.0f * 0.0f,
            0.0f);
        m_Remove_Angle_Button.GetComponent<RectTransform>().sizeDelta =
            new Vector2(Screen.height * m_pct_window_height / 2.0f, Screen.height * m_pct_window_height / 2.0f);
        m_Remove_Angle_Button.GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, 0.85f);

        m_Remove_Angle_Button.AddComponent<My_Button>();
        m_Remove_Angle_Button.GetComponent<My_Button>().onClick.AddListener(Remove_Angle);
        m_Remove_Angle_Button.GetComponent<My_Button>().m_second_sprite = m_Remove_Angle_Second_Sprite;
        m_Remove_Angle_Button.GetComponent<Button>().colors = colors;
    }

    public void Add_Force()
    {
        // Example: with m_force_sensibility at 10 and an unscaled frame of 1/60 s, one call adds
        // about 0.167, or about 0.667 once past the threshold. At a Time.timeScale of 0.5, the
        // threshold drops to 0.45 s.
        m_Force_Buttons_Pressed = true;
        // Held 0.9 s or more, the step becomes four times larger. The threshold is adjusted by the
        // time scale and the step uses unscaled time, so the rate feels the same in slow motion.
        if(m_Add_Force_Button.GetComponent<My_Button>().Get_Time_Since_Button_Holding() >= 0.9f * Time.timeScale)
            m_adjustable_arrow.Add_Force(m_force_sensibility * Time.unscaledDeltaTime * 4.0f);
        else
            m_adjustable_arrow.Add_Force(m_force_sensibility * Time.unscaledDeltaTime);
    }

    /// <summary>
    /// Mirrors Add_Force on the Remove button's hold time, calling Remove_Force on the arrow.
    /// </summary>
    public void Remove_Force()
    {
        m_Force_Buttons_Pressed = true;
        if (m_Remove_Force_Button.GetComponent<My_Button>().Get_Time_Since_Button_Holding() >= 0.9f * Time.timeScale)
            m_adjustable_arrow.Remove_Force(m_force_sensibility * Time.unscaledDeltaTime * 4.0f);
        else
            m_adjustable_arrow.Remove_Force(m_force_sensibility * Time.unscaledDeltaTime);
    }

    /// <summary>
    /// Same scheme as the force handlers, but using m_angle_sensibility and raising the angle flag.
    /// Remove_Angle below mirrors it.
    /// </summary>
    public void Add_Angle()
    {
        m_Angle_Buttons_Pressed = true;
        if (m_Add_Angle_Button.GetComponent<My_Button>().Get_Time_Since_Button_Holding() >= 0.9f * Time.timeScale)
            m_adjustable_arrow.Add_Angle(m_angle_sensibility * Time.unscaledDeltaTime * 4.0f);
        else
            m_adjustable_arrow.Add_Angle(m_angle_sensibility * Time.unscaledDeltaTime);
    }

    public void Remove_Angle()
    {
        m_Angle_Buttons_Pressed = true;
        if (m_Remove_Angle_Button.GetComponent<My_Button>().Get_Time_Since_Button_Holding() >= 0.9f * Time.timeScale)
            m_adjustable_arrow.Remove_Angle(m_angle_sensibility * Time.unscaledDeltaTime * 4.0f);
        else
            m_adjustable_arrow.Remove_Angle(m_angle_sensibility * Time.unscaledDeltaTime);
    }

    /// <summary>
    /// Keeps the first Arrow found whose m_adjustableArrow is true. If several are flagged, which
    /// one is kept depends on FindObjectsOfType's order. If none is flagged, a message is logged
    /// and m_adjustable_arrow stays null.
    /// </summary>
    private void Set_Active_Arrow()
    {
        Arrow[] l_arrows_list = FindObjectsOfType<Arrow>();
        
        for (int i = 0; i < l_arrows_list.Length; i++)
        {
            if (l_arrows_list[i].m_adjustableArrow)
            {
                m_adjustable_arrow = l_arrows_list[i];
                return;
            }
        }
        Debug.Log("Erreur : Small_Force_Controller : Set_Active_Arrow : Aucune fleche active trouve");
    }

    /// <summary>
    /// Converts the panel's pixel size, treated as the screen point (w, h), into world space. It
    /// returns true only when p_position is left of and below that world point, so p_position must
    /// be given in world coordinates.
    /// </summary>
    public bool Is_Over_Controller(Vector3 p_position)
    {
        if(p_position.x < m_camera.ScreenToWorldPoint(m_panel.GetComponent<RectTransform>().sizeDelta).x)
        {
            if (p_position.y < m_camera.ScreenToWorldPoint(m_panel.GetComponent<RectTransform>().sizeDelta).y)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Report whether any force or angle button has been used since this component was created.
    /// </summary>
    public bool Get_If_Force_Buttons_Pressed()
    {
        return m_Force_Buttons_Pressed;
    }

    public bool Get_If_Angle_Buttons_Pressed()
    {
        return m_Angle_Buttons_Pressed;
    }
}
