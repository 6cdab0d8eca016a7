using System.IO;
using UnityEngine;
using Xunit;

// The start: the player makes "GameAll" with GameEntry, which loads the game assembly from its
// asset bundle and calls GameMain.StartUp; GameAllEx.Start then runs AsyncPreLoadScene.
[Collection("Player")]
public class StartTests
{
    [Fact]
    public void TheStartReachesTheLoginScreenOnTheShippedDataWithTheStandInServer()
    {
        System.Collections.Generic.List<string> log = new System.Collections.Generic.List<string>();
        using (GameServer server = TestPlayer.StartServer(log))
        {
            TestPlayer.Ship(server.HttpPort);
            string screen = TestPlayer.Play("wait 600\nscreen\n");

            // FRAME_LOGINSERVER is open with the recommended zone of the stand-in's update info and the shipped version.
            Assert.Contains("uiRoot/UI_LoginServer/m_uipos/m_Button_ChangeServer/m_Label_ServerName \"Zone One\"", screen);
            Assert.Contains("m_Label_Version \"1.0.00\"", screen);
            Assert.Contains("uiRoot/UI_LoginServer/m_uipos/m_Button_Guest [click]", screen);
            Assert.Contains("http GET /updateinfo.zip -> 200", log);
        }
    }

    [Fact]
    public void TheStartReachesTheLoginScreenWhenTheDownloadedLanguageFileIsCutShort()
    {
        using (GameServer server = TestPlayer.StartServer())
        {
            TestPlayer.Ship(server.HttpPort);
            // A download of the English texts that broke off halfway: the start reads the downloaded copy before the shipped one.
            string texts = File.ReadAllText(Path.Combine(TestPlayer.Repo, "UnitySystemConf/StreamingAssets/version/android/transedchstr-en.xml"));
            TestPlayer.Write(ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.VersionPath, "transedchstr-en.xml"), texts.Substring(0, texts.Length / 2));
            string screen = TestPlayer.Play("wait 600\nscreen\n");

            // The broken file is skipped and FRAME_LOGINSERVER opens as on the shipped data.
            Assert.Contains("uiRoot/UI_LoginServer/m_uipos/m_Button_Guest [click]", screen);
        }
    }
}
