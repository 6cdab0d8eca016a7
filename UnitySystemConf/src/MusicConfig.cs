/// <summary>
/// Plain settings holder: a sound flag, a play flag defaulting to true, a volume defaulting to 1
/// and a clip name.
/// </summary>
public class MusicConfig
{
    public bool IsSound;
    public bool bPlay = true;
    public float fvolume = 1;
    public string strMusicName = string.Empty;
}
