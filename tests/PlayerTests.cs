using System.IO;
using UnityEngine;
using Xunit;

// The player's typed commands: click delivers NGUI's press and click messages to the listener and the
// button, type sets an input's value, screen lists what shows and what takes a click.
[Collection("Player")]
public class PlayerTests
{
    [Fact]
    public void ClickTypeAndScreenPlayTheDeviceOnASmallScene()
    {
        TestPlayer.Reset();
        GameObject root = new GameObject("uiRoot");
        GameObject camera = new GameObject("UI_2D_Camera");
        camera.transform.parent = root.transform;
        GameObject login = new GameObject("Login");
        login.transform.parent = camera.transform;
        GameObject title = new GameObject("Title");
        title.transform.parent = login.transform;
        title.AddComponent<UILabel>().text = "Welcome";
        GameObject ok = new GameObject("BtnOk");
        ok.transform.parent = login.transform;
        ok.AddComponent<UISprite>().spriteName = "btn_ok";
        int clicks = 0;
        bool pressed = false;
        UIEventListener listener = UIEventListener.Get(ok);
        listener.onClick = go => clicks++;
        listener.onPress = (go, state) => pressed = state;
        GameObject heard = null;
        UIEventListener.VoidDelegate hook = UIEventListener.onClickEvent;
        UIEventListener.onClickEvent = go => heard = go;
        GameObject cancel = new GameObject("BtnCancel");
        cancel.transform.parent = login.transform;
        int buttonClicks = 0;
        EventDelegate.Add(cancel.AddComponent<UIButton>().onClick, () => buttonClicks++);
        GameObject name = new GameObject("Name");
        name.transform.parent = login.transform;
        UIInput input = name.AddComponent<UIInput>();
        GameObject hidden = new GameObject("Hidden");
        hidden.transform.parent = login.transform;
        hidden.AddComponent<UILabel>().text = "not shown";
        hidden.SetActive(false);

        StringWriter output = new StringWriter();
        string commands = "# a comment\n\nclick uiRoot/UI_2D_Camera/Login/BtnOk\nclick uiRoot/UI_2D_Camera/Login/BtnCancel\n"
            + "type uiRoot/UI_2D_Camera/Login/Name my  name\nclick uiRoot/UI_2D_Camera/Login/Hidden\njump\nwait 2\nscreen\n";
        try
        {
            Player.RunCommands(new StringReader(commands), output);
        }
        finally
        {
            UIEventListener.onClickEvent = hook;
        }

        Assert.Equal(1, clicks);
        Assert.False(pressed);
        Assert.Same(ok, heard);
        Assert.Equal(1, buttonClicks);
        Assert.Equal("my  name", input.value);
        Assert.Equal(2, Time.frameCount);
        string text = output.ToString();
        Assert.Contains("! no active object at uiRoot/UI_2D_Camera/Login/Hidden", text);
        Assert.Contains("! unknown command", text);
        Assert.Contains("== screen (frame 2) ==", text);
        Assert.Contains("| uiRoot/UI_2D_Camera/Login\n", text.Replace("\r", ""));
        Assert.Contains("| uiRoot/UI_2D_Camera/Login/Title \"Welcome\"", text);
        Assert.Contains("| uiRoot/UI_2D_Camera/Login/BtnOk [click] sprite=btn_ok", text);
        Assert.Contains("| uiRoot/UI_2D_Camera/Login/BtnCancel [click]", text);
        Assert.Contains("| uiRoot/UI_2D_Camera/Login/Name input=\"my  name\"", text);
        Assert.DoesNotContain("not shown", text);
    }

    [Fact]
    public void AButtonTheGameDisabledTakesNoClick()
    {
        TestPlayer.Reset();
        GameObject root = new GameObject("uiRoot");
        int clicks = 0;
        // As TaskDailyAward's confirm (UIButton.isEnabled false) and a claimed star chest (its collider off).
        GameObject confirm = new GameObject("Confirm");
        confirm.transform.parent = root.transform;
        UIEventListener.Get(confirm).onClick = go => clicks++;
        EventDelegate.Add(confirm.AddComponent<UIButton>().onClick, () => clicks++);
        confirm.GetComponent<UIButton>().isEnabled = false;
        GameObject chest = new GameObject("Chest");
        chest.transform.parent = root.transform;
        UIEventListener.Get(chest).onClick = go => clicks++;
        chest.AddComponent<BoxCollider>().enabled = false;

        StringWriter output = new StringWriter();
        Player.RunCommands(new StringReader("click uiRoot/Confirm\nclick uiRoot/Chest\nscreen\n"), output);

        Assert.Equal(0, clicks);
        string text = output.ToString();
        Assert.Contains("! the object at uiRoot/Confirm takes no click", text);
        Assert.Contains("! the object at uiRoot/Chest takes no click", text);
        Assert.DoesNotContain("[click]", text);
        // Enabled again, it takes the click.
        confirm.GetComponent<UIButton>().isEnabled = true;
        Player.RunCommands(new StringReader("click uiRoot/Confirm\n"), output);
        Assert.Equal(2, clicks);
    }
}

/// <summary>A new player in the city (TestPlayer.NewPlayerCommands), on a stand-in server of its own.</summary>
public sealed class BackKeyFixture : ServerFixture
{
    public readonly string City;

    public BackKeyFixture()
    {
        City = TestPlayer.Play(TestPlayer.NewPlayerCommands("Backer"));
    }

    /// <summary>The game started again on the device (a test may have quit it): its guest back in the city; returns the city.</summary>
    public string Restart()
    {
        TestPlayer.Reset();
        return TestPlayer.Play("wait 400\nclick " + TestPlayer.GuestButton + "\nwait 400\n" + TestPlayer.ClosePopOutsCommands + "screen\n");
    }
}

// The device's back key, typed "key Escape": in the city GameAllEx.Update hands it to CTools.Back, which clicks the top
// screen's close control (Tables UIButtonCloseList) and, with no screen left, asks to quit (AttributeName SystemMessage2).
[Collection("Player")]
public class BackKeyTests : IClassFixture<BackKeyFixture>
{
    const string Tip = "uiRoot/UI_SystemTip/m_uipos/";

    readonly BackKeyFixture m_start;

    public BackKeyTests(BackKeyFixture start)
    {
        m_start = start;
        Assert.Contains("m_Label_AvatarName \"Backer\"", start.City);
    }

    [Fact]
    public void TheBackKeyClosesTheHeroListThenAsksToQuitWhereCancelKeepsTheGameAndConfirmEndsIt()
    {
        string open = TestPlayer.Continue("click " + HeroesTests.HeroList + "\nwait 30\nscreen\n");
        Assert.Contains("| uiRoot/UI_herolist/View/m_TopTitle/m_CloseButton [click]", open);

        string back = TestPlayer.Continue("key Escape\nwait 10\nscreen\n");
        Assert.DoesNotContain("uiRoot/UI_herolist", back);
        Assert.Contains("| uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_HeroList [click]", back);
        // Down for one frame: the frames after it don't press it again.
        Assert.DoesNotContain("| uiRoot/UI_SystemTip", back);

        string ask = TestPlayer.Continue("key Escape\nwait 10\nscreen\n");
        Assert.Contains("| " + Tip + "GameObject_Tip/m_Label_Tip \"Quit the game?\"", ask);
        string cancelled = TestPlayer.Continue("click " + Tip + "m_Button_cancel\nwait 10\nscreen\n");
        Assert.DoesNotContain("| uiRoot/UI_SystemTip", cancelled);
        Assert.Contains("| uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_HeroList [click]", cancelled);
        Assert.False(PlayerLoop.QuitRequested);

        string end = TestPlayer.Continue("key Escape\nwait 10\nclick " + Tip + "m_Button_confirm\nwait 10\nscreen\n");
        Assert.True(PlayerLoop.QuitRequested);
        Assert.DoesNotContain("== screen", end);
    }

    [Fact]
    public void TheBackKeyClosesTheMailScreenAndTheEquipmentShopBackToWhatTheyWereOpenedOver()
    {
        Assert.Contains("m_Label_AvatarName \"Backer\"", m_start.Restart());
        string mail = TestPlayer.Continue("click uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail\nwait 30\nscreen\n");
        Assert.Contains("| uiRoot/UI_SystemEMail/m_uipos/m_Back_SystemEmail [click]", mail);
        string city = TestPlayer.Continue("key Escape\nwait 10\nscreen\n");
        Assert.DoesNotContain("uiRoot/UI_SystemEMail", city);
        Assert.Contains("| uiRoot/UI_CityMain/uipos_CityMain/m_Button_Mail [click]", city);

        // The store's first grid is then Iron Shard x3 (ItemsCity), which the Equipment Shop sells: the shard's sources lead there.
        Items.Random = new System.Random(1);
        string shop = TestPlayer.Continue(ItemsCity.OpenStore + ItemsCity.Buy(0) + ItemsCity.CloseStore + TestPlayer.ClosePopOutsCommands
            + "click uiRoot/UI_CityMain/uipos_CityMain/m_ConsumePos/m_bag\nwait 30\nclick uiRoot/UI_Bag/m_Panel_Bag/m_buttons_Bag/Button_Bag2\nwait 10\n"
            + "click uiRoot/UI_ItemInfo/m_BagGroup/m_ButtonQuarry\nwait 30\n"
            + "click uiRoot/UI_ItemFromInfo/m_uipos/ui_ItemFromPanel/GameObject_ItemFromPanel/m_panel_ItemFrom/UI_ItemFromList/m_uipos/m_Button_GoingBT\nwait 30\nscreen\n");
        Assert.Contains("| uiRoot/UI_ShopNew/m_uipos/m_TopTitle/m_Label_TopTitle \"Equipment Shop\"", shop);
        string bag = TestPlayer.Continue("key Escape\nwait 30\nscreen\n");
        Assert.DoesNotContain("uiRoot/UI_ShopNew", bag);
        Assert.Contains("| uiRoot/UI_Bag/m_TopTitle/m_Close_Bag [click]", bag);
        // The bag, and the seven-day act that comes back after it (the city popped it out again on its return from the store).
        TestPlayer.Continue("key Escape\nwait 30\n" + TestPlayer.ClosePopOutsCommands);
    }
}
