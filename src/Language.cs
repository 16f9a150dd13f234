/// <summary>
/// Language code of the save (Saved_Data.m_language), as God_The_End compares it.
/// </summary>
public enum Language
{
    FRANCAIS = Between_Scene_Values.s_Language_French
}
