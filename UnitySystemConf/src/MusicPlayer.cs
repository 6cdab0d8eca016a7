/*
 * Plays voice, sound and music clips, each on its own GameObject carrying an AudioSource and a
 * MusicPlayer, kept across scene loads. Every such object is recorded in the static m_MusicDic
 * with its name, volume and sound-or-music flag. TogglePlayAudioClip plays a clip already in
 * memory after stopping a same-named entry. StartPlayMusic trims the path, registers the object
 * and asks ResourceManager to load the asset, and LoadComplete starts playback. Non-looping loads
 * are polled each second and torn down by Destory, which unregisters and destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Game;

public class MusicPlayer : MonoBehaviour
{
    public enum MuscicType
    {
        MT_NULL,
        MT_DISCONNET,
        MT_LOGINVIEW,
        MT_RECONNECT,
        MT_MAINROLE_LEVELUP,
        MT_DARKHUNTING,
        MT_GETNORMALTASK,
        MT_SUMSTAR,
        MT_CLEARANCE,
        MT_NEWCLOTH,
        MT_ENTERCITY_LEVEL1,
        MT_ELITEACHIEVEMENT,
        MT_NODESTINATION, //目标消失
        MT_DISABLEBTN,
        MT_BLOODFEAST,
        MT_FOOT5,
        MT_ENTERBAR,
    };
    /// <summary>
    /// Keyed by each player's own GameObject. Entries are removed only through
    /// DelOneMusicFromMusicDic, which Destory calls.
    /// </summary>
    public static Dictionary<GameObject, MusicConfig> m_MusicDic = new Dictionary<GameObject, MusicConfig>();
    public AudioSource m_AudioSource;
    public bool bLoop;
    /// <summary>
    /// Holds the requested loop flag until the asynchronous load finishes. bLoop then becomes the
    /// live flag that DestroyGo reads.
    /// </summary>
    private bool m_bLoop;
    private float m_fVolume = 1;
    private string m_musicName = string.Empty;
    /// <summary>
    /// While set, DestroyGo will not tear down a stopped source, so a paused clip survives the
    /// once-a-second check.
    /// </summary>
    public bool bPause;

    //播放声音
    public static GameObject TogglePlayAudioClip(AudioClip ac, bool loop = false, float fvolume = 1.0f)
    { 

        // Stops only the first entry whose name matches, and leaves it in the dictionary. A null
        // clip matches nothing and the method then returns null.
        foreach (KeyValuePair<GameObject, MusicConfig> kv in m_MusicDic)
        {
            if (ac != null && kv.Value.strMusicName == ac.name)
            {
                GameObject go = kv.Key;
                go.GetComponent<MusicPlayer>().StopMusic();
                break;
            }
        }

        if (ac == null)//没有的话就不播放了
            return null;

        GameObject musicObj = new GameObject("ACPlayer");
        AudioSource audioS = musicObj.AddComponent<AudioSource>();
        audioS.playOnAwake = true;
        audioS.loop = false;
        audioS.volume = 1;
        musicObj.AddComponent<MusicPlayer>().m_AudioSource = audioS;
        MusicConfig config = new MusicConfig();
        // Clips played this way are filed as music, so realvolume below follows the music switch.
        config.IsSound = false;//播放音乐
        config.fvolume = fvolume;
        config.strMusicName = ac.name;
 
        // bPlay records the switch state at start; SetOneMusicPlay later reads it.
        config.bPlay = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;

        m_MusicDic.Add(musicObj, config);

        float realvolume = fvolume;
        if (config.IsSound)
        {
            realvolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound ? fvolume : 0f;
        }
        else
        {
            realvolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic ? fvolume : 0f;
        }
        musicObj.GetComponent<MusicPlayer>().PlayAudioClip(ac, loop, realvolume);
        // No DestroyGo is started for clips played this way, so the object persists until
        // DestoryMusic or Destory is called on it.
        GameObject.DontDestroyOnLoad(musicObj);
        return musicObj;
    }

    public static GameObject StartPlayMusic(string musicName, bool loop = false, float fvolume = 1.0f, bool bIsSound = true)
    {
        // With the GM sound switch off, nothing is created and null is returned.
        if (!CGMCmd.s_SoundON)
        {
            return null;
        }
        if (string.IsNullOrEmpty(musicName))
            return null;

        // Normalises separators and keeps only the file name, so "Sounds/Voice/x" becomes "x".
        // With no slash, LastIndexOf returns -1 and Substring(0) keeps the whole string.
        musicName = musicName.Replace("\\", "/");

        int index = musicName.LastIndexOf("/");
        musicName = musicName.Substring(index + 1);

        GameObject musicObj = new GameObject("musicPlayer");
        AudioSource audioS = musicObj.AddComponent<AudioSource>();
        audioS.playOnAwake = true;
        audioS.loop = false;
        audioS.volume = 1;
        MusicPlayer musicPlayer = musicObj.AddComponent<MusicPlayer>();
        musicPlayer.m_AudioSource = audioS;
        MusicConfig config = new MusicConfig();
        config.IsSound = bIsSound;
        // Checked before this object is added, so it sees only earlier entries. A repeat of a name
        // still registered plays at 0.8 of the requested volume, so 1.0 becomes 0.8; the factor is
        // not compounded for further repeats.
        if (MusicIsPlayingByName(musicName))
        {
            fvolume *= 0.8f;
        }
        config.fvolume = fvolume;
        config.strMusicName = musicName;
 
        config.bPlay = bIsSound ? UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound : UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;

        m_MusicDic.Add(musicObj, config);

        float realvolume = fvolume;
        if (bIsSound)
        {
            realvolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound ? fvolume : 0f;
        }
        else
        {
            realvolume = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic ? fvolume : 0f;
        }
        // The object is registered and returned at once, but sound starts only in LoadComplete
        // once the asset arrives.
        musicPlayer.PlayMusic(musicName, loop, realvolume);
        GameObject.DontDestroyOnLoad(musicObj);

        return musicObj;
    }

    private static bool MusicIsPlayingByName(string musicName)
    {
        bool ret = false;

        foreach (KeyValuePair<GameObject, MusicConfig> kv in m_MusicDic)
        {
            if (kv.Value.strMusicName == musicName)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    public static void SetOneMusicPlay(GameObject musicObj, bool bPlay)
    {
        foreach (GameObject go in m_MusicDic.Keys)
        {
            if (go == musicObj)
            {
                // Volume is zero if bPlay is false or if the switch recorded at start was off;
                // otherwise it is the stored volume.
                go.audio.volume = bPlay ? (m_MusicDic[go].bPlay ? m_MusicDic[go].fvolume : 0.0f) : 0.0f;
            }
        }
    }

    public void PlayAudioClip(AudioClip ac, bool loop = false, float fvolume = 1.0f)
    {
        m_AudioSource.clip = ac;
        bLoop = loop;
        m_AudioSource.loop = bLoop;
        m_AudioSource.volume = fvolume;
        m_AudioSource.Play();
    }

    public void PlayMusic(string musicName, bool loop = false, float fvolume = 1.0f)
    {
        m_bLoop = loop;
        m_fVolume = fvolume;
        m_musicName = musicName;
        Game.ResourceManager.Instance.LoadAudioAsset(musicName, LoadComplete);
    }

    public void LoadComplete(UnityEngine.Object obj)
    {
        GameObject go = obj as GameObject;
        // If the result is not a GameObject, or Destory cleared m_AudioSource before the load
        // returned, the asset is unloaded and nothing plays.
        if (go == null || m_AudioSource == null)
        {
            Game.ResourceManager.Instance.UnLoadGeneralArtRes(m_musicName);
            return;
        }
        AudioSource s = go.GetComponent<AudioSource>();
        m_AudioSource.clip = s.clip;
        bLoop = m_bLoop;
        m_AudioSource.loop = bLoop;
        m_AudioSource.volume = m_fVolume;
        m_AudioSource.Play();
        // Looping players are never torn down automatically; they need DestoryMusic.
        if (!bLoop)
        {
            StartCoroutine(DestroyGo());
        }
    }

    public void LoadFail(object go)
    {

    }

    /// <summary>
    /// 音效开关
    /// </summary>
    /// <param name="bPlay"></param>
    public static void SetMusicPlay(bool bIsSound, bool bPlay)
    {
        // Only volumes change while iterating, so the dictionary is not modified mid-enumeration.
        // Keys whose objects were destroyed compare equal to null in Unity and are skipped.
        foreach (GameObject go in m_MusicDic.Keys)
        {
            if (go == null)
                continue;
            // Only entries of the requested kind are touched: sounds when bIsSound is true, music
            // when it is false.
            if (m_MusicDic[go].IsSound != bIsSound)
                continue;

            // Restoring uses the stored fvolume directly and ignores the bPlay recorded in the
            // config.
            go.audio.volume = bPlay ? m_MusicDic[go].fvolume : 0.0f;
        }
    }


    public void DelOneMusicFromMusicDic(GameObject musicObj)
    {
        // Breaks right after Remove, because continuing to enumerate a Dictionary after changing
        // it throws InvalidOperationException.
        foreach (GameObject go in m_MusicDic.Keys)
        {
            if (musicObj == go)
            {
                m_MusicDic.Remove(go);
                break;
            }
        }
    }

    public static void DestoryMusic(GameObject musicObj)
    {
        // Unity's bool conversion is false for both null and already destroyed objects.
        if (!musicObj)
            return;
        MusicPlayer mp = musicObj.GetComponent<MusicPlayer>();
        mp.Destory();
        GameObject.Destroy(musicObj);
        musicObj = null;
    }

    public void StopMusic()
    {
        if (m_AudioSource != null)
        {
            m_AudioSource.Stop();
        }
    }

    public void Pause()
    {
        m_AudioSource.Pause();
    }

    public void PlayContinue()
    {
        m_AudioSource.Play();
    }

    IEnumerator DestroyGo()
    {
        // Polls once a second and ends once the source has stopped and is not paused. For example,
        // a 2.5-second clip is torn down on the third check, about 3 seconds after it starts.
        while (!bLoop)
        {
            yield return new WaitForSeconds(1.0f);
            if (!m_AudioSource.isPlaying && !bPause)
            {
                Destory();
                break;
            }
        }
    }

    public void Destory()
    {
        StopMusic();
        DelOneMusicFromMusicDic(gameObject);
        gameObject.SetActive(false);
        if (m_AudioSource != null)
        {
            m_AudioSource.clip = null;
        }
        // Outside battle scenes the asset is unloaded; in a battle it stays loaded.
        if (UISceneLoading.Instance.m_SceneType != SceneType.battle)
        {
            Game.ResourceManager.Instance.UnLoadGeneralArtRes(m_musicName);
        }
        gameObject.transform.parent = null;
        GameObject.Destroy(gameObject);

        // Clearing m_AudioSource makes a load that completes after teardown take the unload path
        // in LoadComplete.
        bLoop = false;
        m_AudioSource = null;
    }

    public static GameObject PlayGameMusic(MuscicType type)
    {
        string fullPath = GetGameMusicName(type);
        if (!string.IsNullOrEmpty(fullPath))
        {
            // Game voices play as sounds, at full volume, without looping.
            return StartPlayMusic(fullPath, false, 1.0f, true);
        }
        return null;
    }

    public static string GetGameMusicName(MuscicType type)
    {
        // MT_NULL has no case and returns this prefix alone. StartPlayMusic then cuts it to an
        // empty name after the last slash.
        string fullPath = "Sounds/Voice/";
        switch (type)
        {
            case MuscicType.MT_BLOODFEAST:
                {
                    fullPath += "yd_xueyan";
                    break;
                }
            case MuscicType.MT_DARKHUNTING:
                {
                    fullPath += "yd_liesha";
                    break;
                }
            case MuscicType.MT_DISABLEBTN:
                {
                    // During iOS review the prefix alone is returned. Otherwise the integer
                    // Random.Range(0, 2) yields 0 or 1, picking either listed path with equal
                    // odds.
                    if (!InitServerConfig.bIosReview)
                    {
                        int random = UnityEngine.Random.Range(0, 2);
                        fullPath = "Sounds/Voice/yd_monali1,Sounds/Voice/yd_monali2";
                        string[] musics = fullPath.Split(',');
                        fullPath = musics[random];
                    }
                    break;
                }
            case MuscicType.MT_DISCONNET:
                {
                    fullPath += "yd_duanwang";
                    break;
                }
            case MuscicType.MT_ELITEACHIEVEMENT:
                {
                    fullPath += "yd_chengjiuguanka";
                    break;
                }
            case MuscicType.MT_ENTERCITY_LEVEL1:
                {
                    fullPath += "yd_welcome";
                    break;
                }
            case MuscicType.MT_FOOT5:
                {
                    fullPath += "yd_xingdongli";
                    break;
                }
            case MuscicType.MT_GETNORMALTASK:
                {
                    fullPath += "yd_daytask";
                    break;
                }
            case MuscicType.MT_LOGINVIEW:
                {
                    fullPath += "yd_likai";
                    break;
                }
            case MuscicType.MT_MAINROLE_LEVELUP:
                {
                    fullPath += "yd_levelup";
                    break;
                }
            case MuscicType.MT_NEWCLOTH:
                {
                    fullPath += "yd_shizhuang";
                    break;
                }
            case MuscicType.MT_NODESTINATION:
                {
                    if (!InitServerConfig.bIosReview)
                    {
                        int random = UnityEngine.Random.Range(0, 2);
                        fullPath = "Sounds/Voice/yd_monali1,Sounds/Voice/yd_monali2";
                        string[] musics = fullPath.Split(',');
                        fullPath = musics[random];
                    }
                    break;
                }
            case MuscicType.MT_CLEARANCE:
                {
                    fullPath += "yd_juqingrenwu";
                    break;
                }
            case MuscicType.MT_RECONNECT:
                {
                    fullPath += "yd_netline";
                    break;
                }
            case MuscicType.MT_SUMSTAR:
                {
                    fullPath += "yd_zanxing";
                    break;
                }
            case MuscicType.MT_ENTERBAR:
                {
                    fullPath += "yd_intojiubar";
                    break;
                }

            default:
                break;
        }
        return fullPath;
    }
}
