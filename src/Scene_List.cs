/// <summary>
/// Build indices loaded by name. E_THE_END is where the ending leads once God_The_End's zoom is
/// over: the credits, scene 63, right after the end scene 62.
/// </summary>
public enum Scene_List
{
    E_THE_END = 63
}
