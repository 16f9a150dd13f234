using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using UnityEngine.Events;

/// <summary>
/// Keeps m_button_array[i] paired with m_gameObject_array[i] for every targetable object, with one
/// extra manual button at the last index, so the button array is always one longer.
/// </summary>
public class SideMenu : MonoBehaviour
{
    // ##############################    Private variables    ##############################

    private int m_number_of_buttons;                             // Nombre de boutons
    private GameObject[] m_gameObject_array;                    // Tableau d'objet qu'il est possible de targuer
    private GameObject[] m_button_array;                        // Tableau de boutons

    public GameObject m_camera_button_prefab;                    // Préfabriqué de base des boutons caméra
    public GameObject m_manual_button_prefab;                    // Préfabriqué de base du bouton manuel

    /// <summary>
    /// Index into m_button_array, not only into m_gameObject_array: the value
    /// m_gameObject_array.Length means the manual button is selected.
    /// </summary>
    private int m_selection;                                    // Contient l'index du dernier bouton targeté

    private LookAt m_LookAt_script;                             // Le LookAt contenu sur la caméra pour pouvoir rediriger.
    private Color m_deactivate_color;                           // Utile pour griser les boutons quand la camera est shake

    private Color[] m_initial_buttons_color;

    public GameObject m_startButton;                            // Uniquement pour le mode iPhone
    public GameObject m_stopButton;                             // Uniquement pour le mode iPhone


    private Sprite m_Normal_Border;                             // Le sprite pour un bouton selectionnable
    private Sprite m_X_Border;                                  // Le sprite pour un bouton non selectionnable (gros X)
    private Sprite m_up_arrow_sprite;                           // Le sprite pour la fleche pour le menu roulant


    /// ########################    Fonctions d'initialisation    ########################

    // Initialise les variables et instancie les différents boutons.
    void Start()
    {
        m_LookAt_script = FindObjectOfType<LookAt>();

        // Order matters: the object array must be filled and reordered before the button array is
        // sized from it and before the buttons are built from it.
        Set_GameObject_Array();
        Set_Button_Array();                                     // Initialisation de la taille du tableau de bouton

        Instantiate_Buttons();                                  // Instantiate les boutons à la suite dans le scoll view

        // Set_Selection first restyles the previously selected button, so m_selection must already
        // be a valid index before the first call.
        m_selection = 0;                                        // Utile pour les boutons desactivés
        Set_Selection(m_selection);
        m_deactivate_color = Color.gray;
        // Sized one short of the button array, so index i matches camera button i and the manual
        // button, last in the array, has no stored colour.
        m_initial_buttons_color = new Color[m_button_array.Length - 1];

        Load_Sprites();                                         // Charge les sprites X, normal et la fleche

        // Needs the buttons and the loaded arrow sprite, so it must run after Instantiate_Buttons
        // and Load_Sprites.
        Set_Up_Arrow_Sprite();
    }

    // Charge les sprites pour afficher les bordures de boutons differents pour ne pas creer un GC alloc inutilement
    private void Load_Sprites()
    {
        // On charge le sprite pour un bouton White hole ou black hole
        m_Normal_Border = Resources.Load<Sprite>("border2");
        if (m_Normal_Border == null)
        {
            Debug.Log("Erreur lors du chargement de border2");
        }

        // On charge le sprite pour un bouton grisé
        m_X_Border = Resources.Load<Sprite>("border2_X");
        if (m_X_Border == null)
        {
            Debug.Log("Erreur lors du chargement de border2_X");
        }

        // Pour tous les boutons, on met la bordure normale
        for (int i = 0; i < (m_gameObject_array.Length + 1); i++)
        {
            m_button_array[i].transform.GetChild(1).GetComponent<Image>().sprite = m_Normal_Border;
        }

        // On charge a fleche
        m_up_arrow_sprite = Resources.Load<Sprite>("Fleche_gauche");
        if (m_up_arrow_sprite == null)
        {
            Debug.Log("Erreur lors du chargement de Fleche_gauche");
        }
    }

    // Charge la fleche, lui creer un compsent image, et place la fleche correctement, au dessus du bouton manuel
    private void Set_Up_Arrow_Sprite()
    {
        GameObject arrow_GO = new GameObject("Up Arrow Sprite");

        arrow_GO.AddComponent<Image>();

        arrow_GO.GetComponent<Image>().sprite = m_up_arrow_sprite;
        arrow_GO.GetComponent<Image>().preserveAspect = true;
        arrow_GO.GetComponent<Image>().color = Color.black;

        // Parented to the first button, so the arrow sits on that button rather than on the manual
        // one.
        arrow_GO.transform.SetParent(m_button_array[0].transform);

        // Half a grid cell, negative; used as the y coordinate.
        float y_pos = -GetComponentInParent<GridLayoutGroup>().cellSize.x / 2.0f;
        // Scales with the parent width, so the arrow keeps its place when the menu is resized;
        // used as the x coordinate.
        float x_pos = transform.parent.GetComponent<RectTransform>().rect.width * 0.401667f;
        arrow_GO.transform.localPosition = new Vector3(x_pos, y_pos, 0);

        arrow_GO.transform.localScale = new Vector3(1, 1, 1);
    }


    /// #########################    Fonctions externes    #########################

    // Désactive le bouton dont le nom du gameObject associé est en parametre.
    public void Deactivate_Button(GameObject p_gameObject)
    {
        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            // Matched by name, not by reference, so every tracked object sharing the name has its
            // button disabled.
            if (m_gameObject_array[i].name == p_gameObject.name)
            {
                m_button_array[i].GetComponent<Button>().interactable = false;                                                      // On desactive le bouton
                m_button_array[i].transform.GetChild(1).GetComponent<Image>().color = m_deactivate_color;                           // On met la bordure en gris
                m_button_array[i].transform.GetChild(1).GetComponent<Image>().sprite = m_X_Border;                                  // On met un X au dessus
                // Clears the selection background, so a disabled button never looks selected even
                // if it holds the current selection.
                m_button_array[i].transform.GetChild(2).GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);             // On cache le fond de selection
            }
        }
    }

    // Desactive tous les boutons. Ne doit pas etre appelé en detail.
    public void Set_All_Buttons_Uninterractable()
    {
        // Covers the manual button as well, since this loop uses the full button array length.
        for (int i = 0; i < m_button_array.Length; i++)
        {
            m_button_array[i].GetComponent<Button>().interactable = false;
            m_startButton.GetComponent<Button>().interactable = false;
            m_stopButton.GetComponent<Button>().interactable = false;
        }
    }

    // Réactive tous les boutons. Ne doit pas etre appelé en detail.
    public void Set_All_Buttons_Interractable()
    {
        for (int i = 0; i < m_button_array.Length; i++)
        {
            m_button_array[i].GetComponent<Button>().interactable = true;
            m_startButton.GetComponent<Button>().interactable = true;
            m_stopButton.GetComponent<Button>().interactable = true;
        }
    }

    // Retourne le gameObject que la camera targue actuellement
    public GameObject Camera_Curently_Looking_At()
    {
        // Manual mode is stored as the last button index, which is one past the last object, so
        // there is no target and the result is null.
        if (m_selection >= m_gameObject_array.Length)
        {
            return null;
        }

        return m_gameObject_array[m_selection];
    }

    // Retourne l'index que a le gameObject en parametre
    private int index_of_gameObject(GameObject p_gameObject)
    {
        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            if (m_gameObject_array[i] == p_gameObject)
            {
                return i;
            }
        }

        // When the object is not found, the last object's index is returned instead of an error,
        // so callers always get a usable index.
        return (m_gameObject_array.Length - 1);
    }

    // Reactive tous les boutons
    public void Reactivate_Buttons()
    {
        // Stops before the manual button, which Deactivate_Button never changes.
        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            m_button_array[i].GetComponent<Button>().interactable = true;                           // On reactive le bouton
            m_button_array[i].transform.GetChild(1).GetComponent<Image>().color = Color.black;      // On met la bordure en noir
            m_button_array[i].transform.GetChild(1).GetComponent<Image>().sprite = m_Normal_Border; // On remet la bordure normale

        }

        // Reapplies the white selection styling, which the loop above just overwrote with black.
        Set_Selection(m_selection);
    }




    /// ###############################################################################################################################################
    ///                                                                   Partie Instantiate
    /// ###############################################################################################################################################




    // Instantie tous les boutons.
    private void Instantiate_Buttons()
    {
        // On instantie un bouton pour chaque objet targuable
        for (int i = 0; i < (m_button_array.Length - 1); i++)
        {
            // Buttons are created in array order under this transform, so the on-screen order
            // follows m_gameObject_array, including the two reordered first entries.
            m_button_array[i] = Instantiate(m_camera_button_prefab, transform);
            m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = m_gameObject_array[i].GetComponent<Image>().sprite;

            // Syles personnalisés des soleils
            if (m_gameObject_array[i].GetComponent<Type>().m_type == Type.Object_Type.Sun)
            {
                switch (m_gameObject_array[i].GetComponent<Sun_Color>().m_sun_color)
                {
                    case Sun_Color.Suns_Color.Red:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_red");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                        break;
                    case Sun_Color.Suns_Color.Orange:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_orange");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        break;
                    case Sun_Color.Suns_Color.Yellow:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_yellow");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                    case Sun_Color.Suns_Color.White:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_white");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                    case Sun_Color.Suns_Color.Blue:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_blue");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                }
            }

            // On resize les icons si c'est une neutron star
            if (m_gameObject_array[i].GetComponent<Type>().m_type == Type.Object_Type.Neutron_Star)
            {
                m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            }

            // On ajoute un listener au côté de la fonction click sur le handler
            int index = i;
            m_button_array[i].GetComponent<Button>().onClick.AddListener(() => Call_Look_At(index));
        }

        // On instancis le bouton manual
        m_button_array[m_button_array.Length - 1] = Instantiate(m_manual_button_prefab, transform);
        // The manual button takes the last slot, which is what Set_Manual and
        // Camera_Curently_Looking_At rely on.
        m_button_array[m_button_array.Length - 1].GetComponent<Button>().onClick.AddListener(() => Set_Manual());
    }

    // Initialise la taille du tableau de boutons : un par objet targuable, plus le bouton manuel
    private void Set_Button_Array()
    {
        m_number_of_buttons = m_gameObject_array.Length + 1;
        m_button_array = new GameObject[m_number_of_buttons];
    }




    /// ###############################################################################################################################################
    ///                                                                   Partie Look_At
    /// ###############################################################################################################################################


    // Execute la fonction Look_At_objet du script LookAt qui est attaché a la camera. Ce n'est pas optimale, mais evite d'avoir une référence sur le script dans
    // chaque boutons qui n'a même pas toujours de sens (Manuel).
    public void Call_Look_At(int p_index)
    {
        Set_Selection(p_index);                                                     // On change la couleur pour la selection
        // Reads through m_selection, which Set_Selection has just set to p_index; p_index must
        // therefore be an object index, not the manual one.
        m_LookAt_script.Look_At_GameObject(m_gameObject_array[m_selection]);        // On set la camera comme il faut
        Between_Scene_Values.m_look_at = p_index;                                   // On l'enregistre
    }

    // Appelle si on clique sur un PlanetButton. Ne doit pas etre appelé normalement
    public void Call_Look_At(GameObject p_gameObject)
    {
        if (p_gameObject == null)
        {
            Set_Manual();
            return;
        }

        // An unknown object falls back to the last object's index, so the camera targets that
        // object instead of failing.
        int index = index_of_gameObject(p_gameObject);
        Set_Selection(index);                                                       // On change la couleur pour la selection
        m_LookAt_script.Look_At_GameObject(m_gameObject_array[m_selection]);        // On set la camera comme il faut
        Between_Scene_Values.m_look_at = index;                                     // On l'enregistre
    }

    // Le bouton manuel est cliqué
    public void Set_Manual()
    {
        Set_Selection(m_button_array.Length - 1);

        m_LookAt_script.Set_Manual();
        // Stored as -1 for manual mode, while m_selection holds the last button index for the same
        // state.
        Between_Scene_Values.m_look_at = -1;
    }




    /// ###############################################################################################################################################
    ///                                                     Partie initialisation du tableau GameObject
    /// ###############################################################################################################################################





    // Initialise les gameObject et les reordonnanes
    private void Set_GameObject_Array()
    {
        // Holds every object with the "AsMass" tag; the button count depends on this array, one
        // button each.
        m_gameObject_array = GameObject.FindGameObjectsWithTag("AsMass");

        // Structurellement, on est obligé de reorganiser le tableau
        Reorder_GameObject_Array_First();
        // Runs after the first pass; had it gone first, a swap into slot 0 could move the object
        // out of slot 1.
        Reorder_GameObject_Array_Second();
    }

    // Reordonne les gameObject pour avoir les axis qui tournent sur le premier objet en premier.
    private void Reorder_GameObject_Array_First()
    {
        // The first swap puts this object at index 0, so it gets the top button.
        GameObject orbit_arround_object = OrbitManager.m_orbit_arround;

        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            if (m_gameObject_array[i] == orbit_arround_object)
            {
                if (i == 0)
                {
                    return;
                }

                GameObject temp_gameObject = m_gameObject_array[0];
                m_gameObject_array[0] = m_gameObject_array[i];
                m_gameObject_array[i] = temp_gameObject;

                return;
            }
        }
        Debug.Log("SideMenu - Reorder_GameObject_Array : orbit_arround_object n'a pas été trouvé");
    }

    // Reordonne les gameObject pour avoir qu'il tourne autour d'un objet comme sur l'accueil (même orbit_arround_object)
    private void Reorder_GameObject_Array_Second()
    {
        GameObject object_in_orbit = OrbitManager.m_object_in_orbit;

        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            if (m_gameObject_array[i] == object_in_orbit)
            {
                if (i == 1)
                {
                    return;
                }

                // Needs at least two objects; with only one, index 1 would be outside the array.
                GameObject temp_gameObject = m_gameObject_array[1];
                m_gameObject_array[1] = m_gameObject_array[i];
                m_gameObject_array[i] = temp_gameObject;

                return;
            }
        }
        Debug.Log("SideMenu - Reorder_GameObject_Array : orbit_arround_object n'a pas été trouvé");
    }

    // Pour le debuggage
    private void Show_GameObject_Array()
    {
        for (int i = 0; i < m_gameObject_array.Length; i++)
        {
            Debug.Log(m_gameObject_array[i].name);
        }
    }




    /// ###############################################################################################################################################
    ///                                                     Partie gestion des couleurs et de la selection
    /// ###############################################################################################################################################



    // p_index correspond a l'index du dernier bouton cliqué. Cette fonction fait en sorte que le fond de ce bouton soit blanc
    public void Set_Selection(int p_index)
    {
        // The old button is restyled first. A disabled one keeps a grey border, and its hidden
        // background is left as is.
        if (m_button_array[m_selection].GetComponent<Button>().interactable)
        {
            m_button_array[m_selection].transform.GetChild(1).GetComponent<Image>().color = Color.black;
            m_button_array[m_selection].transform.GetChild(2).GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
        else
        {
            m_button_array[m_selection].transform.GetChild(1).GetComponent<Image>().color = Color.grey;
        }
        

        // Nothing here checks that p_index is inside the button array.
        m_selection = p_index;

        m_button_array[m_selection].transform.GetChild(1).GetComponent<Image>().color = Color.white;
        m_button_array[m_selection].transform.GetChild(2).GetComponent<Image>().color = Color.white;

    }




    /// ###############################################################################################################################################
    ///                                                                     AR Munu
    /// ###############################################################################################################################################



    // Met toutes les couleurs des boutons par defaut
    public void Set_Initial_Menu()
    {
        // On met à jour la couleur des boutons
        for (int i = 0; i < (m_button_array.Length - 1); i++)
        {
            // Stops before the manual button because m_initial_buttons_color has one fewer slot
            // than the button array.
            m_initial_buttons_color[i] = m_button_array[i].transform.GetChild(1).GetComponent<Image>().color;
        }
    }

    // Retablis le menu initial en fonction de la derniere selectionn
    public void Reset_Initial_Menu()
    {
        // On met à jour la couleur des boutons
        for (int i = 0; i < m_button_array.Length - 1; i++)
        {
            m_button_array[i].transform.GetChild(1).GetComponent<Image>().color = Color.black;
        }

        // The selected button may be the manual one, whose border is white here although the loop
        // above skips it.
        m_button_array[m_selection].transform.GetChild(1).GetComponent<Image>().color = Color.white;
    }


    // A appeler une fois pour mettre les sprites au debut
    public void Reset_Initial_Suns_Color()
    {
        for (int i = 0; i < (m_button_array.Length - 1); i++)
        {
            if (m_gameObject_array[i].GetComponent<Type>().m_type == Type.Object_Type.Sun)
            {
                switch (m_gameObject_array[i].GetComponent<Sun_Color>().m_sun_color)
                {
                    case Sun_Color.Suns_Color.Red:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_red");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                        break;
                    case Sun_Color.Suns_Color.Orange:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_orange");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                        break;
                    case Sun_Color.Suns_Color.Yellow:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_yellow");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                    case Sun_Color.Suns_Color.White:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_white");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                    case Sun_Color.Suns_Color.Blue:
                        m_button_array[i].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_blue");
                        m_button_array[i].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                        break;
                }
            }
        }
    }

    // Change le fond d'un bouton correspondant a un soleil en fonction de sa couleur
    public void Change_Image_Button_Color(GameObject p_gameObject, Sun_Color.Suns_Color p_color)
    {
        int index = index_of_gameObject(p_gameObject);

        // Uses the colour stored on the object, not p_color; p_color is never read.
        switch (m_gameObject_array[index].GetComponent<Sun_Color>().m_sun_color)
        {
            case Sun_Color.Suns_Color.Red:
                m_button_array[index].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_red");
                m_button_array[index].transform.GetChild(0).transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            case Sun_Color.Suns_Color.Orange:
                m_button_array[index].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_orange");
                m_button_array[index].transform.GetChild(0).transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                break;
            case Sun_Color.Suns_Color.Yellow:
                m_button_array[index].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_yellow");
                m_button_array[index].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                break;
            case Sun_Color.Suns_Color.White:
                m_button_array[index].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_white");
                m_button_array[index].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                break;
            case Sun_Color.Suns_Color.Blue:
                m_button_array[index].GetComponentsInChildren<Image>()[1].sprite = Resources.Load<Sprite>("icon_sun_blue");
                m_button_array[index].transform.GetChild(0).transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                break;
        }
    }

    // Retourne l'index que la camera regarde actuellement
    public int Get_Selection_Index()
    {
        return m_selection;
    }
}
