/*
 * Exercises the screens outside the money flow: the personal centre, account data, paged notices,
 * version popups, sign-out, scene changes, popup openers, the QR-code message and web pictures.
 * Most tests sign in, make the component in a fresh scene, and advance frames with App.Run so
 * server replies land before the asserts. The asserts read on-screen texts, App.loaded (the scenes
 * requested) and the server-side user. WithServerVersion swaps the server's version setting only
 * for the length of an action.
 */
using System;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Personal centre, account screen, notices, version button, moving between screens, the QR-code
/// message and pictures from the web.
/// </summary>
[Collection("app")]
public class ScreenTests
{
    /// <summary>
    /// Runs with the server reporting version as the app's newest.
    /// </summary>
    static void WithServerVersion(string version, Action action)
    {
        // The old value is put back in finally, even if an assert in the action throws, because
        // every test in the collection reads these settings.
        JsonElement old = App.State.settings["version"];
        // The version is wrapped in quotes so it parses as a JSON string. Clone lets the element
        // outlive its JsonDocument.
        App.State.settings["version"] = JsonDocument.Parse("\"" + version + "\"").RootElement.Clone();
        try
        {
            action();
        }
        finally
        {
            App.State.settings["version"] = old;
        }
    }

    [Fact]
    public void Personal_centre_shows_the_user_and_signs_out()
    {
        ApiServer.User user = App.SignIn();
        App.Make<objResourecs>();
        App.Make<small_ui>().gotoshezhi();
        gerenzhongxin centre = App.Opened("gerenzhongxin").GetComponent<gerenzhongxin>();
        App.Run(0.2f);
        Assert.Equal("用户名：" + user.username, centre.ID.text);
        Assert.Equal("手机号：" + user.phone, centre.Phone.text);
        // With no cash-out password, the button offers to add one. Once a password is set on the
        // server and getUserInfo refreshes, it offers to change it, and no scene is loaded in
        // between.
        Assert.Equal("添加提现密码", centre.isFirst.text);
        user.cash_out_password = "654321";
        HttpWork.instance.getUserInfo();
        App.Run(0.1f);
        Assert.Equal("修改提现密码", centre.isFirst.text);
        Assert.Empty(App.loaded);

        // Sets the login flag and a bound bank first so that exitLogin can be seen clearing them.
        // The flag goes to 0, is_bank to false, PersonMessage.type to null, the server token is
        // dropped, and game_login loads.
        PlayerPrefs.SetInt("is_login", 1);
        Singleton<BankMessage>.Instance.is_bank = true;
        centre.exitLogin();
        App.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("is_login"));
        Assert.False(Singleton<BankMessage>.Instance.is_bank);
        Assert.Null(Singleton<PersonMessage>.Instance.type);
        Assert.Null(user.token);
        Assert.Equal(new[] { "game_login" }, App.loaded);
    }

    [Fact]
    public void Account_screen_shows_balances_and_offers_a_newer_version()
    {
        ApiServer.User user = App.SignIn();
        // While the server reports 1.2, the account screen opens gengxin_yes. After the setting is
        // restored, a fresh screen does not.
        WithServerVersion("1.2", () =>
        {
            userdata screen = App.Make<userdata>();
            App.Run(0.2f);
            Assert.Equal("用户名：" + user.username, screen.id.text);
            Assert.Equal("0.00", screen.total_money.text);
            Assert.NotNull(App.Opened("gengxin_yes"));

            // An ad credit of 0.8 appears as "0.80" in the today, min and total fields after a
            // refresh.
            App.State.CreditAd(user, 0.8m);
            HttpWork.instance.getUserInfo();
            App.Run(0.1f);
            Assert.Equal("手机号：" + user.phone, screen.phone.text);
            Assert.Equal("0.80", screen.today_money.text);
            Assert.Equal("0.80", screen.min_money.text);
            Assert.Equal("0.80", screen.total_money.text);
        });
        App.NewScene();
        App.Make<userdata>();
        App.Run(0.2f);
        Assert.Null(App.Opened("gengxin_yes"));
    }

    [Fact]
    public void Notices_page_and_open_in_a_scrolling_popup()
    {
        // Tops the notices up to 12 so that paging gives a full page of 10 and a second page of 2.
        // If 12 or more are already seeded, the loop adds none. The added rows are removed in
        // finally.
        int seeded = App.State.notices.Count;
        string longText = string.Concat(Enumerable.Repeat("通知内容", 30));
        for (int i = 0; i < 12 - seeded; i++)
        {
            App.State.notices.Add(JsonDocument.Parse("{\"title\":\"公告" + i + "\",\"content\":\"" + longText + "\",\"created_at\":\"2026-12-10 08:00:00\"}").RootElement.Clone());
        }
        try
        {
            App.SignIn();
            XITONGCONENT list = App.Make<XITONGCONENT>();
            // App.Pager sets up the page controls the list uses. Clicking Text2 reaches page two,
            // and that label turns red.
            App.Pager<XITONGINDEX>(list.page, list.total);
            App.Run(0.2f);
            Assert.Equal(10, list.transform.childCount);
            xitongipt first = list.transform.GetChild(0).GetComponent<xitongipt>();
            // The first row is a seeded notice, not one of those added here.
            Assert.Equal("平台公告", first.IDname.text);
            Assert.Equal("2026-12-01 09:00:00", first.Data.text);

            list.page.Find("Text2").GetComponent<Button>().onClick.Invoke();
            App.Run(0.2f);
            Assert.Equal(2, list.transform.childCount);
            Assert.Equal(Color.red, list.page.Find("Text2").GetComponent<Text>().color);
            // up and down move one page at a time, so from page two, up gives 10 rows and down
            // gives 2 again.
            list.up();
            App.Run(0.2f);
            Assert.Equal(10, list.transform.childCount);
            list.down();
            App.Run(0.2f);
            Assert.Equal(2, list.transform.childCount);

            // The second row on page two is an added notice, so its popup carries the long text.
            // After 1 s the popup's position is above 15.
            list.transform.GetChild(1).GetComponent<xitongipt>().click();
            GameObject popup = App.Opened("xitoggoggao");
            App.Run(1f);
            Assert.Equal(longText, popup.transform.Find("Text1").GetComponent<Text>().text);
            Assert.True(popup.transform.position.y > 15);

            // A fresh list goes straight to page two with down.
            App.NewScene();
            list = App.Make<XITONGCONENT>();
            App.Pager<XITONGINDEX>(list.page, list.total);
            App.Run(0.2f);
            list.down();
            App.Run(0.2f);
            Assert.Equal(2, list.transform.childCount);

            App.NewScene();
            // xitongcontent also fills 10 rows.
            xitongcontent plain = App.Make<xitongcontent>();
            App.Run(0.2f);
            Assert.Equal(10, plain.transform.childCount);
        }
        finally
        {
            App.State.notices.RemoveRange(seeded, App.State.notices.Count - seeded);
        }
    }

    [Fact]
    public void Version_button_shows_the_version_and_the_right_popup()
    {
        App.SignIn();
        version button = App.Make<version>();
        App.Run(0.1f);
        // With the app and server versions equal, Version_isright opens gengxin_no and not
        // gengxin_yes.
        Assert.Equal("VERSION:  1.0", button.Version.text);
        button.Version_isright();
        Assert.NotNull(App.Opened("gengxin_no"));
        Assert.Null(App.Opened("gengxin_yes"));

        // The version that version() fetches is kept on the client. The call after the setting is
        // restored therefore still sees 1.1 and opens gengxin_yes, whose gengxin opens the
        // download setting's URL.
        WithServerVersion("1.1", () =>
        {
            HttpWork.instance.version();
            App.Run(0.1f);
        });
        button.Version_isright();
        App.Opened("gengxin_yes").GetComponent<small_ui>().gengxin();
        Assert.Equal(App.State.Setting("download"), Application.openedUrls.Last());
    }

    [Fact]
    public void Sign_out_tells_the_server_and_returns_to_login()
    {
        // Both small_ui sign-out methods get the same checks. Each pass signs in again so there is
        // a token to drop, and it sets the static gaming and isback flags so their reset can be
        // seen.
        foreach (Action<small_ui> signOut in new Action<small_ui>[] { ui => ui.chage_out(), ui => ui.shutOut() })
        {
            ApiServer.User user = App.SignIn();
            message.gaming = true;
            TiXian.isback = true;
            signOut(App.Make<small_ui>());
            App.Run(0.1f);
            Assert.Null(user.token);
            Assert.False(message.gaming || TiXian.isback);
            Assert.Equal(new[] { "game_login" }, App.loaded);
        }
    }

    [Fact]
    public void Screen_changes_load_their_scenes()
    {
        var moves = new (Action, string)[]
        {
            (() => App.Make<small_ui>().logi_Scee(), "zx"),
            (() => App.Make<small_ui>().chage_Scee(), "gerenzhongx"),
            (() => App.Make<game_start>().SceneChane(), "gerenzhongx"),
            (() => App.Make<message>().SceneChange(), "game_start")
        };
        // Each move starts from a new scene with gaming false. gaming is true after the loop,
        // which shows that the last move, message.SceneChange, sets it.
        foreach ((Action move, string scene) in moves)
        {
            App.NewScene();
            message.gaming = false;
            move();
            Runner.Frame(0.1f);
            Assert.Equal(new[] { scene }, App.loaded);
        }
        Assert.True(message.gaming);
    }

    [Fact]
    public void Panel_and_popup_openers_open_their_objects()
    {
        App.NewScene();
        message panel = App.Make<message>();
        var openers = new (Action, GameObject)[]
        {
            (panel.gaojizijimingxi, panel.gaozjizijimingxi), (panel.tuandui, panel.tuanduishouyi), (panel.tuiguang, panel.tuiguangma),
            (panel.guikuangmingxi, panel.tuigangshouyi), (panel.tixian, panel.tixianobj), (panel.zijibiandong, panel.zijinbiandongobj),
            (panel.titonggonggao, panel.xitonggonggaoobj), (panel.banbenfankui, panel.banbenfankuiobj), (panel.yitianneirong, panel.yutianneirongobj),
            (panel.tuichudenglu, panel.tuichudengluobj), (panel.banbenxinxi, panel.banbenxinxiobj)
        };
        foreach ((Action open, GameObject prefab) in openers)
        {
            // The prefab is deactivated first, so an active clone under the panel shows that the
            // opener activates what it instantiates.
            prefab.SetActive(false);
            open();
            Transform made = panel.transform.Find(prefab.name + "(Clone)");
            Assert.True(made.gameObject.activeSelf);
        }

        objResourecs popups = App.Make<objResourecs>();
        var named = new (Action, string)[]
        {
            (popups.zhifuao_goggao, "zhifuao_goggao"), (popups.gotogerenshezhi, "gotogerenshezhi"), (popups.Addpassword, "TIANJIAMIMA"),
            (popups.gerenshezhi, "gerenzhongxin"), (popups.tixianmima, "xitianmima"), (popups.makePersonData, "tishishezhi"),
            (popups.getMoneySuccess, "tixiansuccess"), (popups.messageReturn, "fankuiSuccess"), (popups.moneyPasswordChange, "xiugaitixianmima"),
            (popups.loginPasswordChange, "xiugaidengrumima"), (popups.completeZhiFuBao, "tianjiazhifubaochenggong"), (popups.addZhiFuBaoId, "TianjiazHIFUbAO 1"),
            (popups.addZhiFuBao, "yijingtianjiazhifubao"), (popups.bank_list, "yijingtianjiayinhangka"), (popups.addbankCard, "tianjiayinhangka"),
            (popups.add_coin, "add_coin"), (popups.successJoinBank, "tianjiachenggong 1"), (popups.moneyPassword, "tianjiatixianmima"),
            (popups.successGetMoney, "tixianchenggong"), (popups.inPassWord, "tixianshurumima")
        };
        Singleton<PersonMessage>.Instance.today_most_money = "";
        foreach ((Action open, string name) in named)
        {
            open();
            Assert.NotNull(App.Opened(name));
        }
        App.Run(0.1f);
        // After a frame, gotogerenshezhi holds the prompt to set up an account in the personal
        // centre.
        Assert.Equal("请前往个人中心设置账户", App.Opened("gotogerenshezhi").GetComponent<Text>().text);
    }

    [Fact]
    public void Qr_code_message_opens_once_and_releases_the_session()
    {
        ApiServer.User user = App.SignIn();
        message.gaming = false;
        Singleton<PersonMessage>.Instance.title = "您有动态二维码消息";
        Singleton<PersonMessage>.Instance.out_message = "请扫码";
        message box = App.Make<message>();
        // commesage is called twice, yet only one message_prefab clone exists. The title and
        // out_message are saved to PlayerPrefs and the session token is dropped.
        box.commesage();
        box.commesage();
        App.Run(0.1f);
        Assert.Single(App.Under("message_prefab(Clone)"));
        Assert.Equal("您有动态二维码消息", PlayerPrefs.GetString("title"));
        Assert.Equal("请扫码", PlayerPrefs.GetString("out_message"));
        Assert.Null(user.token);
        // gaming is static, so it is reset here to keep it from leaking into other tests.
        message.gaming = false;
    }

    [Fact]
    public void Pictures_from_the_web_become_sprites()
    {
        App.NewScene();
        string url = "http://media.app-host.example/logo2.png";
        LOGO_LOad logo = App.Make<Image>("logo").gameObject.AddComponent<LOGO_LOad>();
        LOGO_LOad listener = App.Make<Image>("listener").gameObject.AddComponent<LOGO_LOad>();
        ImAge picture = App.Make<Image>("picture").gameObject.AddComponent<ImAge>();
        Www web = App.Make<Www>();
        web.width = web.height = 100;
        App.Run(0.1f);
        logo.load_Logo(url);
        picture.load_Logo(url);
        web.pic_load(url);
        // listener never calls load_Logo, so it gets its picture only through the loadlogo event.
        Singleton<event_manager>.Instance.dispatch_event("loadlogo", url);
        App.Run(0.2f);
        // Expected widths: 200 for both LOGO_LOad images, 60 for ImAge, and 100 for Www after its
        // width and height are set to 100. An alpha of 1 at the centre shows that real pixels were
        // decoded.
        foreach ((Image image, int width) in new[] { (logo.GetComponent<Image>(), 200), (listener.GetComponent<Image>(), 200), (picture.GetComponent<Image>(), 60), (web.image, 100) })
        {
            Assert.Equal(width, image.sprite.texture.width);
            Assert.Equal(1f, image.sprite.texture.GetPixelBilinear(0.5f, 0.5f).a);
        }
    }
}
