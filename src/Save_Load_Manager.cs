/*
 * Stores one player's progress and settings in Unity's PlayerPrefs and reads them back. Save_Data
 * copies a Saved_Data object field by field into fixed string keys, and Load_Data reads the same
 * keys into a new Saved_Data. When the float keys or the star key are absent, Load_Data fills in
 * the same defaults the constructor uses. Level completion is held in a private 60-entry bool
 * array inside Saved_Data and crosses the PlayerPrefs boundary as 0/1 ints through its getter and
 * setter. Load_Maxed_Out and Reset_stars only build objects in memory; nothing is stored until the
 * caller passes the result to Save_Data.
 */
using UnityEngine;

/// <summary>
/// Keeps no state of its own and works directly on PlayerPrefs, so each key string must be spelled
/// identically in Save_Data and Load_Data. A misspelt int key reads back as 0, which PlayerPrefs
/// returns for any key it does not have.
/// </summary>
public static class Save_Load_Manager 
{
    /// <summary>
    /// Writes the values held in p_Saved_Data. Level N is stored under
    /// "m_level_N_succeeded" from array index N-1, so the 60 keys cover indexes 0 to 59.
    /// </summary>
    public static void Save_Data(Saved_Data p_Saved_Data)
    {
        // Get_if_Level_Completed turns each flag into 1 or 0. A stored value such as 5 therefore
        // loads as completed and is written back as 1 on the next save. Every index from 0 to 59
        // is read, so the Saved_Data passed in must have its 60-entry array, as the constructor
        // creates.
        PlayerPrefs.SetInt("m_level", p_Saved_Data.Get_Level());
        PlayerPrefs.SetInt("m_level_1_succeeded", p_Saved_Data.Get_if_Level_Completed(0));
        PlayerPrefs.SetInt("m_level_2_succeeded", p_Saved_Data.Get_if_Level_Completed(1));
        PlayerPrefs.SetInt("m_level_3_succeeded", p_Saved_Data.Get_if_Level_Completed(2));
        PlayerPrefs.SetInt("m_level_4_succeeded", p_Saved_Data.Get_if_Level_Completed(3));
        PlayerPrefs.SetInt("m_level_5_succeeded", p_Saved_Data.Get_if_Level_Completed(4));
        PlayerPrefs.SetInt("m_level_6_succeeded", p_Saved_Data.Get_if_Level_Completed(5));
        PlayerPrefs.SetInt("m_level_7_succeeded", p_Saved_Data.Get_if_Level_Completed(6));
        PlayerPrefs.SetInt("m_level_8_succeeded", p_Saved_Data.Get_if_Level_Completed(7));
        PlayerPrefs.SetInt("m_level_9_succeeded", p_Saved_Data.Get_if_Level_Completed(8));
        PlayerPrefs.SetInt("m_level_10_succeeded", p_Saved_Data.Get_if_Level_Completed(9));
        PlayerPrefs.SetInt("m_level_11_succeeded", p_Saved_Data.Get_if_Level_Completed(10));
        PlayerPrefs.SetInt("m_level_12_succeeded", p_Saved_Data.Get_if_Level_Completed(11));
        PlayerPrefs.SetInt("m_level_13_succeeded", p_Saved_Data.Get_if_Level_Completed(12));
        PlayerPrefs.SetInt("m_level_14_succeeded", p_Saved_Data.Get_if_Level_Completed(13));
        PlayerPrefs.SetInt("m_level_15_succeeded", p_Saved_Data.Get_if_Level_Completed(14));
        PlayerPrefs.SetInt("m_level_16_succeeded", p_Saved_Data.Get_if_Level_Completed(15));
        PlayerPrefs.SetInt("m_level_17_succeeded", p_Saved_Data.Get_if_Level_Completed(16));
        PlayerPrefs.SetInt("m_level_18_succeeded", p_Saved_Data.Get_if_Level_Completed(17));
        PlayerPrefs.SetInt("m_level_19_succeeded", p_Saved_Data.Get_if_Level_Completed(18));
        PlayerPrefs.SetInt("m_level_20_succeeded", p_Saved_Data.Get_if_Level_Completed(19));
        PlayerPrefs.SetInt("m_level_21_succeeded", p_Saved_Data.Get_if_Level_Completed(20));
        PlayerPrefs.SetInt("m_level_22_succeeded", p_Saved_Data.Get_if_Level_Completed(21));
        PlayerPrefs.SetInt("m_level_23_succeeded", p_Saved_Data.Get_if_Level_Completed(22));
        PlayerPrefs.SetInt("m_level_24_succeeded", p_Saved_Data.Get_if_Level_Completed(23));
        PlayerPrefs.SetInt("m_level_25_succeeded", p_Saved_Data.Get_if_Level_Completed(24));
        PlayerPrefs.SetInt("m_level_26_succeeded", p_Saved_Data.Get_if_Level_Completed(25));
        PlayerPrefs.SetInt("m_level_27_succeeded", p_Saved_Data.Get_if_Level_Completed(26));
        PlayerPrefs.SetInt("m_level_28_succeeded", p_Saved_Data.Get_if_Level_Completed(27));
        PlayerPrefs.SetInt("m_level_29_succeeded", p_Saved_Data.Get_if_Level_Completed(28));
        PlayerPrefs.SetInt("m_level_30_succeeded", p_Saved_Data.Get_if_Level_Completed(29));
        PlayerPrefs.SetInt("m_level_31_succeeded", p_Saved_Data.Get_if_Level_Completed(30));
        PlayerPrefs.SetInt("m_level_32_succeeded", p_Saved_Data.Get_if_Level_Completed(31));
        PlayerPrefs.SetInt("m_level_33_succeeded", p_Saved_Data.Get_if_Level_Completed(32));
        PlayerPrefs.SetInt("m_level_34_succeeded", p_Saved_Data.Get_if_Level_Completed(33));
        PlayerPrefs.SetInt("m_level_35_succeeded", p_Saved_Data.Get_if_Level_Completed(34));
        PlayerPrefs.SetInt("m_level_36_succeeded", p_Saved_Data.Get_if_Level_Completed(35));
        PlayerPrefs.SetInt("m_level_37_succeeded", p_Saved_Data.Get_if_Level_Completed(36));
        PlayerPrefs.SetInt("m_level_38_succeeded", p_Saved_Data.Get_if_Level_Completed(37));
        PlayerPrefs.SetInt("m_level_39_succeeded", p_Saved_Data.Get_if_Level_Completed(38));
        PlayerPrefs.SetInt("m_level_40_succeeded", p_Saved_Data.Get_if_Level_Completed(39));
        PlayerPrefs.SetInt("m_level_41_succeeded", p_Saved_Data.Get_if_Level_Completed(40));
        PlayerPrefs.SetInt("m_level_42_succeeded", p_Saved_Data.Get_if_Level_Completed(41));
        PlayerPrefs.SetInt("m_level_43_succeeded", p_Saved_Data.Get_if_Level_Completed(42));
        PlayerPrefs.SetInt("m_level_44_succeeded", p_Saved_Data.Get_if_Level_Completed(43));
        PlayerPrefs.SetInt("m_level_45_succeeded", p_Saved_Data.Get_if_Level_Completed(44));
        PlayerPrefs.SetInt("m_level_46_succeeded", p_Saved_Data.Get_if_Level_Completed(45));
        PlayerPrefs.SetInt("m_level_47_succeeded", p_Saved_Data.Get_if_Level_Completed(46));
        PlayerPrefs.SetInt("m_level_48_succeeded", p_Saved_Data.Get_if_Level_Completed(47));
        PlayerPrefs.SetInt("m_level_49_succeeded", p_Saved_Data.Get_if_Level_Completed(48));
        PlayerPrefs.SetInt("m_level_50_succeeded", p_Saved_Data.Get_if_Level_Completed(49));
        PlayerPrefs.SetInt("m_level_51_succeeded", p_Saved_Data.Get_if_Level_Completed(50));
        PlayerPrefs.SetInt("m_level_52_succeeded", p_Saved_Data.Get_if_Level_Completed(51));
        PlayerPrefs.SetInt("m_level_53_succeeded", p_Saved_Data.Get_if_Level_Completed(52));
        PlayerPrefs.SetInt("m_level_54_succeeded", p_Saved_Data.Get_if_Level_Completed(53));
        PlayerPrefs.SetInt("m_level_55_succeeded", p_Saved_Data.Get_if_Level_Completed(54));
        PlayerPrefs.SetInt("m_level_56_succeeded", p_Saved_Data.Get_if_Level_Completed(55));
        PlayerPrefs.SetInt("m_level_57_succeeded", p_Saved_Data.Get_if_Level_Completed(56));
        PlayerPrefs.SetInt("m_level_58_succeeded", p_Saved_Data.Get_if_Level_Completed(57));
        PlayerPrefs.SetInt("m_level_59_succeeded", p_Saved_Data.Get_if_Level_Completed(58));
        PlayerPrefs.SetInt("m_level_60_succeeded", p_Saved_Data.Get_if_Level_Completed(59));
        // The floats are written even when they equal the defaults. After the first save,
        // Load_Data's HasKey checks find these keys and take the stored values instead of 0.5, 1
        // and 1.3.
        PlayerPrefs.SetFloat("m_music_level", p_Saved_Data.m_music_level);
        PlayerPrefs.SetFloat("m_sound_level", p_Saved_Data.m_sound_level);
        PlayerPrefs.SetFloat("m_force_controller_size", p_Saved_Data.m_force_controller_size);
        // A value of -1 is stored as is, so Load_Data takes the HasKey branch and restores -1
        // directly rather than through its default.
        PlayerPrefs.SetInt("m_star_to_animate", p_Saved_Data.m_star_to_animate);
        PlayerPrefs.SetInt("m_tutorial_0_played", p_Saved_Data.m_tutorial_0_played);
        PlayerPrefs.SetInt("m_tutorial_1_played", p_Saved_Data.m_tutorial_1_played);
        PlayerPrefs.SetInt("m_tutorial_2_played", p_Saved_Data.m_tutorial_2_played);
        PlayerPrefs.SetInt("m_tutorial_3_played", p_Saved_Data.m_tutorial_3_played);
        PlayerPrefs.SetInt("m_tutorial_4_played", p_Saved_Data.m_tutorial_4_played);
        PlayerPrefs.SetInt("m_tutorial_5_played", p_Saved_Data.m_tutorial_5_played);
        PlayerPrefs.SetInt("m_tutorial_6_played", p_Saved_Data.m_tutorial_6_played);
        PlayerPrefs.SetInt("m_God_you_wont_believe_this", p_Saved_Data.m_God_you_wont_believe_this);
        PlayerPrefs.SetInt("m_the_end_played", p_Saved_Data.m_the_end_played);
        PlayerPrefs.SetInt("m_battery_saver", p_Saved_Data.m_battery_saver);
        // This is whatever value Load_Data resolved or the caller set. Once a nonzero language has
        // been saved, Load_Data reads it back directly and no longer checks the system language.
        PlayerPrefs.SetInt("m_language", p_Saved_Data.m_language);
        PlayerPrefs.SetInt("m_game_bought", p_Saved_Data.m_game_bought);
        PlayerPrefs.SetInt("m_hint_activated", p_Saved_Data.m_hint_activated);
        PlayerPrefs.SetInt("m_play_popup_rate_us", p_Saved_Data.m_play_popup_rate_us);
    }

    /// <summary>
    /// Builds a new Saved_Data from PlayerPrefs. Int keys that were never written read as 0, which
    /// matches the field defaults. The floats and m_star_to_animate need HasKey checks because
    /// their defaults (0.5, 1, 1.3 and -1) are not 0.
    /// </summary>
    public static Saved_Data Load_Data()
    {
        // If any call below throws, the partly filled object is dropped and the catch returns a
        // default Saved_Data, so the caller always receives an object.
        try
        {
            Saved_Data l_data = new Saved_Data();
            l_data.Set_Level(PlayerPrefs.GetInt("m_level"));
            // Key number N maps to array index N-1. Set_i_in_array_to_completed treats every
            // nonzero stored value as completed and 0 or a missing key as not completed.
            l_data.Set_i_in_array_to_completed(0, PlayerPrefs.GetInt("m_level_1_succeeded"));
            l_data.Set_i_in_array_to_completed(1, PlayerPrefs.GetInt("m_level_2_succeeded"));
            l_data.Set_i_in_array_to_completed(2, PlayerPrefs.GetInt("m_level_3_succeeded"));
            l_data.Set_i_in_array_to_completed(3, PlayerPrefs.GetInt("m_level_4_succeeded"));
            l_data.Set_i_in_array_to_completed(4, PlayerPrefs.GetInt("m_level_5_succeeded"));
            l_data.Set_i_in_array_to_completed(5, PlayerPrefs.GetInt("m_level_6_succeeded"));
            l_data.Set_i_in_array_to_completed(6, PlayerPrefs.GetInt("m_level_7_succeeded"));
            l_data.Set_i_in_array_to_completed(7, PlayerPrefs.GetInt("m_level_8_succeeded"));
            l_data.Set_i_in_array_to_completed(8, PlayerPrefs.GetInt("m_level_9_succeeded"));
            l_data.Set_i_in_array_to_completed(9, PlayerPrefs.GetInt("m_level_10_succeeded"));
            l_data.Set_i_in_array_to_completed(10, PlayerPrefs.GetInt("m_level_11_succeeded"));
            l_data.Set_i_in_array_to_completed(11, PlayerPrefs.GetInt("m_level_12_succeeded"));
            l_data.Set_i_in_array_to_completed(12, PlayerPrefs.GetInt("m_level_13_succeeded"));
            l_data.Set_i_in_array_to_completed(13, PlayerPrefs.GetInt("m_level_14_succeeded"));
            l_data.Set_i_in_array_to_completed(14, PlayerPrefs.GetInt("m_level_15_succeeded"));
            l_data.Set_i_in_array_to_completed(15, PlayerPrefs.GetInt("m_level_16_succeeded"));
            l_data.Set_i_in_array_to_completed(16, PlayerPrefs.GetInt("m_level_17_succeeded"));
            l_data.Set_i_in_array_to_completed(17, PlayerPrefs.GetInt("m_level_18_succeeded"));
            l_data.Set_i_in_array_to_completed(18, PlayerPrefs.GetInt("m_level_19_succeeded"));
            l_data.Set_i_in_array_to_completed(19, PlayerPrefs.GetInt("m_level_20_succeeded"));
            l_data.Set_i_in_array_to_completed(20, PlayerPrefs.GetInt("m_level_21_succeeded"));
            l_data.Set_i_in_array_to_completed(21, PlayerPrefs.GetInt("m_level_22_succeeded"));
            l_data.Set_i_in_array_to_completed(22, PlayerPrefs.GetInt("m_level_23_succeeded"));
            l_data.Set_i_in_array_to_completed(23, PlayerPrefs.GetInt("m_level_24_succeeded"));
            l_data.Set_i_in_array_to_completed(24, PlayerPrefs.GetInt("m_level_25_succeeded"));
            l_data.Set_i_in_array_to_completed(25, PlayerPrefs.GetInt("m_level_26_succeeded"));
            l_data.Set_i_in_array_to_completed(26, PlayerPrefs.GetInt("m_level_27_succeeded"));
            l_data.Set_i_in_array_to_completed(27, PlayerPrefs.GetInt("m_level_28_succeeded"));
            l_data.Set_i_in_array_to_completed(28, PlayerPrefs.GetInt("m_level_29_succeeded"));
            l_data.Set_i_in_array_to_completed(29, PlayerPrefs.GetInt("m_level_30_succeeded"));
            l_data.Set_i_in_array_to_completed(30, PlayerPrefs.GetInt("m_level_31_succeeded"));
            l_data.Set_i_in_array_to_completed(31, PlayerPrefs.GetInt("m_level_32_succeeded"));
            l_data.Set_i_in_array_to_completed(32, PlayerPrefs.GetInt("m_level_33_succeeded"));
            l_data.Set_i_in_array_to_completed(33, PlayerPrefs.GetInt("m_level_34_succeeded"));
            l_data.Set_i_in_array_to_completed(34, PlayerPrefs.GetInt("m_level_35_succeeded"));
            l_data.Set_i_in_array_to_completed(35, PlayerPrefs.GetInt("m_level_36_succeeded"));
            l_data.Set_i_in_array_to_completed(36, PlayerPrefs.GetInt("m_level_37_succeeded"));
            l_data.Set_i_in_array_to_completed(37, PlayerPrefs.GetInt("m_level_38_succeeded"));
            l_data.Set_i_in_array_to_completed(38, PlayerPrefs.GetInt("m_level_39_succeeded"));
            l_data.Set_i_in_array_to_completed(39, PlayerPrefs.GetInt("m_level_40_succeeded"));
            l_data.Set_i_in_array_to_completed(40, PlayerPrefs.GetInt("m_level_41_succeeded"));
            l_data.Set_i_in_array_to_completed(41, PlayerPrefs.GetInt("m_level_42_succeeded"));
            l_data.Set_i_in_array_to_completed(42, PlayerPrefs.GetInt("m_level_43_succeeded"));
            l_data.Set_i_in_array_to_completed(43, PlayerPrefs.GetInt("m_level_44_succeeded"));
            l_data.Set_i_in_array_to_completed(44, PlayerPrefs.GetInt("m_level_45_succeeded"));
            l_data.Set_i_in_array_to_completed(45, PlayerPrefs.GetInt("m_level_46_succeeded"));
            l_data.Set_i_in_array_to_completed(46, PlayerPrefs.GetInt("m_level_47_succeeded"));
            l_data.Set_i_in_array_to_completed(47, PlayerPrefs.GetInt("m_level_48_succeeded"));
            l_data.Set_i_in_array_to_completed(48, PlayerPrefs.GetInt("m_level_49_succeeded"));
            l_data.Set_i_in_array_to_completed(49, PlayerPrefs.GetInt("m_level_50_succeeded"));
            l_data.Set_i_in_array_to_completed(50, PlayerPrefs.GetInt("m_level_51_succeeded"));
            l_data.Set_i_in_array_to_completed(51, PlayerPrefs.GetInt("m_level_52_succeeded"));
            l_data.Set_i_in_array_to_completed(52, PlayerPrefs.GetInt("m_level_53_succeeded"));
            l_data.Set_i_in_array_to_completed(53, PlayerPrefs.GetInt("m_level_54_succeeded"));
            l_data.Set_i_in_array_to_completed(54, PlayerPrefs.GetInt("m_level_55_succeeded"));
            l_data.Set_i_in_array_to_completed(55, PlayerPrefs.GetInt("m_level_56_succeeded"));
            l_data.Set_i_in_array_to_completed(56, PlayerPrefs.GetInt("m_level_57_succeeded"));
            l_data.Set_i_in_array_to_completed(57, PlayerPrefs.GetInt("m_level_58_succeeded"));
            l_data.Set_i_in_array_to_completed(58, PlayerPrefs.GetInt("m_level_59_succeeded"));
            l_data.Set_i_in_array_to_completed(59, PlayerPrefs.GetInt("m_level_60_succeeded"));
            // Without the HasKey check, a first launch would load a music volume of 0 instead of
            // the 0.5 default.
            if (PlayerPrefs.HasKey("m_music_level"))
            {
                l_data.m_music_level = PlayerPrefs.GetFloat("m_music_level");
            }
            else
            {
                l_data.m_music_level = 0.5f;
            }
            if (PlayerPrefs.HasKey("m_sound_level"))
            {
                l_data.m_sound_level = PlayerPrefs.GetFloat("m_sound_level");
            }
            else
            {
                l_data.m_sound_level = 1;
            }
            if (PlayerPrefs.HasKey("m_force_controller_size"))
            {
                l_data.m_force_controller_size = PlayerPrefs.GetFloat("m_force_controller_size");
            }
            else
            {
                l_data.m_force_controller_size = 1.3f;
            }
            // -1 is the "no star to animate" value that Level_Completed also sets when an already
            // completed level is finished again.
            if (PlayerPrefs.HasKey("m_star_to_animate"))
            {
                l_data.m_star_to_animate = PlayerPrefs.GetInt("m_star_to_animate");
            }
            else
            {
                l_data.m_star_to_animate = -1;
            }
            // The tutorial and other flags have defaults of 0, so reading them without HasKey
            // matches fresh data when the key is missing.
            l_data.m_tutorial_0_played = PlayerPrefs.GetInt("m_tutorial_0_played");
            l_data.m_tutorial_1_played = PlayerPrefs.GetInt("m_tutorial_1_played");
            l_data.m_tutorial_2_played = PlayerPrefs.GetInt("m_tutorial_2_played");
            l_data.m_tutorial_3_played = PlayerPrefs.GetInt("m_tutorial_3_played");
            l_data.m_tutorial_4_played = PlayerPrefs.GetInt("m_tutorial_4_played");
            l_data.m_tutorial_5_played = PlayerPrefs.GetInt("m_tutorial_5_played");
            l_data.m_tutorial_6_played = PlayerPrefs.GetInt("m_tutorial_6_played");
            l_data.m_God_you_wont_believe_this = PlayerPrefs.GetInt("m_God_you_wont_believe_this");
            l_data.m_the_end_played = PlayerPrefs.GetInt("m_the_end_played");
            l_data.m_battery_saver = PlayerPrefs.GetInt("m_battery_saver");
            // A stored 0 or a missing key means the language follows the system setting. English
            // and French map to the Between_Scene_Values constants, and every other system
            // language maps to 3. The result is only held in memory until Save_Data stores it.
            if(PlayerPrefs.GetInt("m_language") == 0)
            {
                if (Application.systemLanguage == SystemLanguage.English)
                {
                    l_data.m_language = Between_Scene_Values.s_Language_English;
                } else
                {
                    if(Application.systemLanguage == SystemLanguage.French)
                    {
                        l_data.m_language = Between_Scene_Values.s_Language_French;
                    } else
                    {
                        l_data.m_language = 3;
                    }
                }
            } else
            {
                // A stored nonzero value is used as is, with no range check against the known
                // language values.
                l_data.m_language = PlayerPrefs.GetInt("m_language");
            }
            l_data.m_game_bought = PlayerPrefs.GetInt("m_game_bought");
            l_data.m_hint_activated = PlayerPrefs.GetInt("m_hint_activated");
            l_data.m_play_popup_rate_us = PlayerPrefs.GetInt("m_play_popup_rate_us");
            return l_data;
        }
        catch (System.Exception)
        {
            Debug.Log("Incapable de loader, reformattage des saves");
            // The returned object is not written back, so the stored keys stay unchanged until the
            // next Save_Data call.
            return new Saved_Data();
        }
        
    }

    /// <summary>
    /// Returns constructor defaults with Set_Max_Out applied on top. Volume, controller size and
    /// the other settings keep their default values.
    /// </summary>
    public static Saved_Data Load_Maxed_Out()
    {
        Saved_Data l_max = new Saved_Data();
        l_max.Set_Max_Out();
        return l_max;
    }

    /// <summary>
    /// Despite the name, this clears all completion and tutorial flags, the level counter and
    /// m_language too, since it is just a default object. The caller must pass it to Save_Data to
    /// overwrite what is stored.
    /// </summary>
    public static Saved_Data Reset_stars()
    {
        return new Saved_Data();
    }
}

/// <summary>
/// A mutable record that is passed from Load_Data to game code and then to Save_Data. Only the
/// level counter and the completion array are private and reached through methods.
/// </summary>
public class Saved_Data
{
    /// <summary>
    /// Counts newly completed levels. Level_Completed adds one per first-time completion, and
    /// Set_Level overwrites the value when loading.
    /// </summary>
    private int m_level = 0;
    /// <summary>
    /// The constructor sets this to 60 entries. Every index given to the level methods must be from
    /// 0 to 59, or the array access throws IndexOutOfRangeException.
    /// </summary>
    private bool[] m_levels_suceeded;

    public float m_music_level; //Volume de la musique
    public float m_sound_level; //Volume des effets sonore
    public float m_force_controller_size; //Taille du force controller

    public int m_star_to_animate; //Quel etoile jouer l'animation

    //Tutoriels
    public int m_tutorial_0_played = 0;
    public int m_tutorial_1_played = 0;
    public int m_tutorial_2_played = 0;
    public int m_tutorial_3_played = 0;
    public int m_tutorial_4_played = 0; //Le tutoriel avec le mouvement vertical
    public int m_tutorial_5_played = 0; //Le tutoriel avec l'acteleration oscilatoire
    public int m_tutorial_6_played = 0; //Trampoline tutoriel
    public int m_God_you_wont_believe_this = 0;
    public int m_the_end_played = 0;
    public int m_battery_saver = 0; //Mettre a 1 sauvegardera la batterie, mais la nourriture le sera autant sur le jeu
    public int m_language = 0; //0 est par defaut selon le system, 1 est anglais, 2 est francais et 3 est allemand
    public int m_game_bought = 0;
    public int m_hint_activated = 0;
    public int m_play_popup_rate_us = 0; //Faut il jouer ce popup?

    /// <summary>
    /// These defaults mirror Load_Data's HasKey fallbacks. Changing one without the other makes new
    /// data differ from data loaded with the keys missing.
    /// </summary>
    public Saved_Data()
    {
        m_level = 0;
        m_levels_suceeded = new bool[60];
        for (int i = 0; i < m_levels_suceeded.Length; i++)
        {
            m_levels_suceeded[i] = false;
        }
        m_music_level = 0.5f;
        m_sound_level = 1;
        m_force_controller_size = 1.3f;
        m_star_to_animate = -1;
    }

    public int Get_Level()
    {
        return m_level;
    }
    public void Set_Level(int p_level)
    {
        m_level = p_level;
    }

    /// <summary>
    /// Only 0 clears the flag. Every other value, negatives included, sets it to true.
    /// </summary>
    public void Set_i_in_array_to_completed(int p_index, int p_completed)
    {
        if (p_completed == 0)
        {
            m_levels_suceeded[p_index] = false;
        } else
        {
            m_levels_suceeded[p_index] = true;
        }
    }

    /// <summary>
    /// Converts the flag back to the 0/1 int that Save_Data stores.
    /// </summary>
    public int Get_if_Level_Completed(int p_level)
    {
        if(m_levels_suceeded[p_level] == false)
        {
            return 0;
        }
        return 1;
    }

    //Fonction pour determiner si le niveau a ete complete
    public void Level_Completed(int p_level)
    {
        // Example: on fresh data, Level_Completed(4) marks index 4, sets m_star_to_animate to 4,
        // raises m_level from 0 to 1 and sets Between_Scene_Values.m_new_star. A second
        // Level_Completed(4) only resets m_star_to_animate to -1, leaving the counter at 1.
        if(m_levels_suceeded[p_level] == true)
        {
            m_star_to_animate = -1;
        } else
        {
            Debug.Log("Level completed");
            m_star_to_animate = p_level;
            m_levels_suceeded[p_level] = true;
            m_level++;
            Between_Scene_Values.m_new_star = true;
        }
    }

    //Valeurs pour une partie parfaite, au cas ou il manque des etoiles
    public void Set_Max_Out()
    {
        // Sets the counter to 59 and marks indexes 0 through 58, then flags tutorial 0 as played
        // and the game as bought. All other fields keep their current values.
        m_level = 59;
        for (int i = 0; i < 59; i++)
        {
            m_levels_suceeded[i] = true;
        }
        m_tutorial_0_played = 1;
        m_game_bought = 1;
    }
}
