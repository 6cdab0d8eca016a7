// Stand-in for the art and scene content that the game cannot do without as blank placeholders, written from
// the code that reads it. Every other missing prefab, model and texture stays blank.
// - UI_GameRun, the battle prefab (GameAllEx.FightStart instantiates it and puts the battle on its child
//   BetterControl): BetterControl is the battle's controller, found by its tag GameController
//   (BetterMain.Start, BetterCreaterBase.StartEnd); its GameRunOption holds the hero line: the five hero
//   slots (plyer_poslist: BetterCreaterBase.PosInit, BetterCreater.Start), the z of each slot in the six
//   formations (all_pos1) and the five slot markers the heroes walk to between waves (pos1-pos5:
//   BetterCreaterBase.ZhengDuiPos, BetterMain.TheNextWave). The slots stand one and a half units apart
//   behind the battle's start, as the heroes are placed (BattlePosCfg 1000), in one row (z 0).
// - UI_EctypeResultWin, the win screen: its m_Offset's BattleWinScript lists the three star sprites
//   (Star1-3/m_Sprite_Star1-3, which the view binding finds too) that BattleWinFrame shows one per star won.
// - Each level's 3D camera, 3dcamera, tagged MainCamera (StaticMethod.GetMain3DCamera takes Camera.main for
//   the battle, MapFrame hides a scene's 3dcamera under its own).
// - BossBornCamera, the camera of a boss's entrance and of a story line (StoryLineCamera.Create, BetterMain's boss
//   entrance): its child CameraAni plays the camera's animations, and its MonsterBornCameraAnim moves the camera
//   tagged monsterbornCamera, the child 3dcamera_BossBorn, along with it.
// - UI_Tutorial, the tutorial's overlay: its m_TalkPosGroup holds the places of the guide's talk, one child each
//   (CTutorialFocus.GetTalkPos: a Tutorial step's m_Showgirl 1 or 2 picks the first or the second).
// - pet_emberfox, the pet's model (MonsterModle 1601): UISummon keeps the material of its ObjectOption's first
//   render object (CreateListSummonModel, CreateSummonModel) and runs the called pet's coroutine on that ObjectOption.
using System.Collections.Generic;
using UnityEngine;

public static class MissingArt
{
    /// <summary>Gives the frame loop these stand-ins (before the first scene).</summary>
    public static void Register()
    {
        PlayerLoop.StandInArt = Prefab;
        PlayerLoop.LevelLoaded = Level;
    }

    static GameObject Prefab(string name)
    {
        switch (name)
        {
            case "UI_GameRun": return GameRun(name);
            case "UI_EctypeResultWin": return ResultWin(name);
            case "BossBornCamera": return BossBornCamera(name);
            case "UI_Tutorial": return Tutorial(name);
            case "pet_emberfox": return PetModel(name);
            default: return null;
        }
    }

    static GameObject ResultWin(string name)
    {
        GameObject prefab = PlayerLoop.PrefabObject(name);
        Transform offset = prefab.transform.FindChild("m_Offset");
        BattleWinScript stars = offset.GetComponent<BattleWinScript>();
        stars.Sprite_Star = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            stars.Sprite_Star[i] = offset.FindChild("Star" + (i + 1) + "/m_Sprite_Star" + (i + 1)).GetComponent<UISprite>();
        }
        return prefab;
    }

    static GameObject BossBornCamera(string name)
    {
        GameObject prefab = PlayerLoop.PrefabObject(name);
        GameObject animated = prefab.transform.FindChild("CameraAni").gameObject;
        animated.AddComponent<Animation>();
        animated.AddComponent<MonsterBornCameraAnim>();
        GameObject camera = prefab.transform.FindChild("3dcamera_BossBorn").gameObject;
        camera.tag = "monsterbornCamera";
        camera.AddComponent<Camera>();
        return prefab;
    }

    static GameObject Tutorial(string name)
    {
        GameObject prefab = PlayerLoop.PrefabObject(name);
        Transform places = prefab.transform.FindChild("m_uipos/m_TalkPosGroup");
        places.FindChild("TalkPos1");
        places.FindChild("TalkPos2");
        return prefab;
    }

    static GameObject PetModel(string name)
    {
        GameObject prefab = PlayerLoop.PrefabObject(name);
        ObjectOption option = prefab.AddComponent<ObjectOption>();
        GameObject body = prefab.transform.FindChild("body").gameObject;
        body.AddComponent<SkinnedMeshRenderer>();
        option.renderObject.Add(body);
        return prefab;
    }

    static GameObject GameRun(string name)
    {
        GameObject prefab = PlayerLoop.PrefabObject(name);
        GameObject control = prefab.transform.FindChild("BetterControl").gameObject;
        control.tag = "GameController";
        GameRunOption option = control.AddComponent<GameRunOption>();
        option.plyer_poslist = new List<Vector3>();
        option.all_pos1 = new List<GameRunOption.PosZ>();
        for (int slot = 0; slot < 5; slot++)
        {
            option.plyer_poslist.Add(new Vector3(-2f - 1.5f * slot, 0f, 0f));
        }
        for (int formation = 0; formation < 6; formation++)
        {
            option.all_pos1.Add(new GameRunOption.PosZ { pz = new List<float> { 0f, 0f, 0f, 0f, 0f } });
        }
        option.pos1 = control.transform.FindChild("pos1").gameObject;
        option.pos2 = control.transform.FindChild("pos2").gameObject;
        option.pos3 = control.transform.FindChild("pos3").gameObject;
        option.pos4 = control.transform.FindChild("pos4").gameObject;
        option.pos5 = control.transform.FindChild("pos5").gameObject;
        return prefab;
    }

    static void Level(string name)
    {
        GameObject camera = PlayerLoop.SceneObject("3dcamera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
    }
}
