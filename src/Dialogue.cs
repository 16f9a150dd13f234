// Se sert à stocker les données de dialogue

[System.Serializable]
public class Dialogue
{
    [UnityEngine.TextArea(3, 10)]
    public string[] sentences;
}
