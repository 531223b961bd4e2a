/*
 * Covers the launch path and the account entry screens. These are the BanBen version check against
 * files served by the test server, launch routing on the saved sign-in flag, sign in, sign up with
 * an SMS code, and password recovery. FirstScene makes the check with its two buttons in a new
 * scene. CheckVersion points the server's static folder at a temporary folder holding the version,
 * update and shutdown texts, runs the check, then restores the old folder and deletes the
 * temporary one.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Version check, launch routing, sign in, sign up and forgot password.
/// </summary>
[Collection("app")]
public class SignInTests
{
    static BanBen FirstScene()
    {
        App.NewScene();
        BanBen check = App.Make<BanBen>();
        check.concel = App.Make<Button>("concel");
        check.DownLoad = App.Make<Button>("DownLoad");
        return check;
    }

    /// <summary>
    /// Runs the version check against a file host whose zcbbh.txt holds version.
    /// </summary>
    static BanBen CheckVersion(string version)
    {
        // A fresh folder name per call keeps parallel or repeated runs from sharing files.
        string folder = Path.Combine(Path.GetTempPath(), "www-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        // The text starts with a byte-order mark, matching what the same-version test expects to
        // see in BanBenHao.
        File.WriteAllText(Path.Combine(folder, "zcbbh.txt"), "\uFEFF" + version);
        File.WriteAllText(Path.Combine(folder, "zcgxnr.txt"), "更新内容");
        File.WriteAllText(Path.Combine(folder, "zctfxq.txt"), "停服通知");
        string old = ServerFixture.server.StaticFolder;
        ServerFixture.server.StaticFolder = folder;
        try
        {
            BanBen check = FirstScene();
            // Half a second is enough for the check to fetch and compare. The folder is restored
            // only after that.
            App.Run(0.5f);
            return check;
        }
        finally
        {
            ServerFixture.server.StaticFolder = old;
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void Version_check_same_version_goes_to_main_menu()
    {
        BanBen check = FirstScene();
        App.Run(0.5f);
        Assert.Equal("服务器连接成功！", check.zhuangtai.text);
        Assert.Equal("\uFEFF1.0", check.BanBenHao.text);
        Assert.False(check.UpDatePlane.activeSelf || check.TingFuPlane.activeSelf);
        // After 2 s in all, nothing has loaded yet. Main_Menu loads between 2 s and 2.5 s after
        // the start.
        App.Run(1.5f);
        Assert.Empty(App.loaded);
        App.Run(0.5f);
        Assert.Equal(new[] { "Main_Menu" }, App.loaded);
    }

    [Fact]
    public void Version_check_newer_version_shows_the_update_panel()
    {
        BanBen check = CheckVersion("1.5");
        Assert.True(check.UpDatePlane.activeSelf);
        Assert.Equal("更新内容", check.GengXinNeiRong.text);
        // DownLoad opens the download page. concel then loads Main_Menu between 0.9 s and 1.1 s
        // later.
        check.DownLoad.onClick.Invoke();
        Assert.Equal("http://app-host.example/col.jsp?id=116", Application.openedUrls[Application.openedUrls.Count - 1]);
        check.concel.onClick.Invoke();
        App.Run(0.9f);
        Assert.Empty(App.loaded);
        App.Run(0.2f);
        Assert.Equal(new[] { "Main_Menu" }, App.loaded);
        // "1.0.1" also counts as newer than "1.0".
        Assert.True(CheckVersion("1.0.1").UpDatePlane.activeSelf);
    }

    [Fact]
    public void Version_check_zero_shows_the_shutdown_notice()
    {
        BanBen check = CheckVersion("0");
        Assert.True(check.TingFuPlane.activeSelf);
        Assert.False(check.UpDatePlane.activeSelf);
        Assert.Equal("停服通知", check.TingFuXiangQing.text);
        // Version "0" means shutdown: the notice shows and no scene loads within 3 s.
        App.Run(3f);
        Assert.Empty(App.loaded);
    }

    [Fact]
    public void Version_check_without_an_answer_tries_again()
    {
        IWebProxy proxy = HttpClient.DefaultProxy;
        // Sending HttpClient through a proxy at port 1 on the local host leaves the check without
        // an answer. It reports failure and reloads FirstScene within 2.5 s.
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:1");
        try
        {
            BanBen check = FirstScene();
            App.Run(0.5f);
            Assert.Equal("服务器连接失败！", check.zhuangtai.text);
            App.Run(2f);
            Assert.Equal(new[] { "FirstScene" }, App.loaded);
        }
        finally
        {
            HttpClient.DefaultProxy = proxy;
        }
    }

    [Fact]
    public void Launch_with_a_saved_sign_in_goes_to_zx_and_signs_in_again()
    {
        ApiServer.User user = App.SignIn();
        PlayerPrefs.SetInt("is_login", 1);
        PlayerPrefs.SetString("login_username", user.username);
        PlayerPrefs.SetString("login_password", user.password);
        // With saved credentials and no token, login_start loads zx between 0.4 s and 0.9 s. The
        // registered builder makes the zx component, which signs in again and moves on to
        // gerenzhongx.
        Singleton<game_ui>.Instance.token = null;
        App.builders["zx"] = () => App.Make<zx>();
        App.Make<login_start>();
        App.Run(0.4f);
        Assert.Empty(App.loaded);
        App.Run(0.5f);
        Assert.Equal(new[] { "zx", "gerenzhongx" }, App.loaded);
        Assert.Equal(user.token, Singleton<game_ui>.Instance.token);
        App.Run(5f);
        // 5 s later, the log holds the line for PersonMessage.Instance.scee:2.
        Assert.Contains("PersonMessage.Instance.scee:2", App.Log);
    }

    [Fact]
    public void Launch_without_a_saved_sign_in_goes_to_game_login()
    {
        App.NewScene();
        PlayerPrefs.SetInt("is_login", 0);
        App.Make<login_start>();
        App.Run(0.1f);
        Assert.Equal(new[] { "game_login" }, App.loaded);
    }

    [Fact]
    public void Sign_in_refuses_empty_fields_and_a_wrong_password()
    {
        PlayerPrefs.SetInt("is_login", 0);
        game_login screen = App.LoginScreen();
        App.Run(0.1f);
        // Empty fields are refused before any request. A wrong password then loads nothing, leaves
        // is_login at 0 and saves no password.
        screen.login();
        Assert.Equal("账号或密码不能为空", screen.message.text);
        screen.username.text = "gaoji";
        screen.userpassword.text = "wrong";
        screen.login();
        App.Run(0.2f);
        Assert.Equal("用户名或密码错误", screen.message.text);
        Assert.Empty(App.loaded);
        Assert.Equal(0, PlayerPrefs.GetInt("is_login"));
        Assert.NotEqual("wrong", PlayerPrefs.GetString("login_password"));
    }

    [Theory]
    [InlineData("1", "gaojihuiyuan")]
    [InlineData("0", "gerenzhongx")]
    public void Sign_in_keeps_the_token_and_opens_the_member_scene(string type, string scene)
    {
        ApiServer.User user = App.SignIn(type);
        PlayerPrefs.SetInt("is_login", 0);
        // The username is cleared first, so its value after sign-in shows it was filled in from
        // the server. Type "1" routes to gaojihuiyuan and "0" to gerenzhongx.
        Singleton<PersonMessage>.Instance.username = null;
        game_login screen = App.LoginScreen();
        App.Run(0.1f);
        screen.username.text = user.username;
        screen.userpassword.text = user.password;
        screen.login();
        App.Run(0.1f);
        Assert.Equal("登录成功", screen.message.text);
        Assert.Equal("正在登陆...", screen.logig.text);
        Assert.Equal(user.token, Singleton<game_ui>.Instance.token);
        Assert.Equal(1, PlayerPrefs.GetInt("is_login"));
        Assert.Equal(user.password, PlayerPrefs.GetString("login_password"));
        App.Run(0.2f);
        Assert.Equal(user.username, Singleton<PersonMessage>.Instance.username);
        Assert.Equal(new[] { scene }, App.loaded);
    }

    static register SignUpPanel(string phone)
    {
        register panel = App.Make<register>();
        // A CanvasGroup is added to yanzhen, and the phone is typed and one frame run, before the
        // code is requested.
        panel.yanzhen.gameObject.AddComponent<CanvasGroup>();
        panel.phoneNumber.text = phone;
        App.Run(0.1f);
        panel.numberOfYanzhen();
        App.Run(0.1f);
        return panel;
    }

    [Fact]
    public void Sign_up_counts_down_refuses_a_wrong_code_then_registers()
    {
        App.NewScene();
        // Phone numbers and names are built from clock ticks so repeated runs register new users.
        string phone = "137" + DateTime.Now.Ticks % 100000000;
        register panel = SignUpPanel(phone);
        Assert.Equal("验证码发送成功,请注意查收", panel.yanzhen.text);
        Assert.Equal("60", panel.yanZhenButton.text);
        string code = App.Code(phone);
        // A second request during the countdown changes neither the code nor the countdown, which
        // reads 59 after 1 s.
        panel.numberOfYanzhen();
        App.Run(1f);
        Assert.Equal(code, App.Code(phone));
        Assert.Equal("59", panel.yanZhenButton.text);

        string name = "new" + DateTime.Now.Ticks % 1000000;
        // Picks a code that is sure to differ from the issued one.
        panel.yanZhenMa.text = code == "000000" ? "111111" : "000000";
        panel.huiYuanID.text = name;
        panel.passWord.text = "secret1";
        panel.tuiJianMa.text = "GJ0001";
        panel.registerPeople();
        // One frame shows the busy label before the reply arrives.
        Runner.Frame(0.1f);
        Assert.Equal("正在注册", panel.zhuce.text);
        App.Run(2.5f);
        Assert.Equal("验证码错误", panel.rigestmessage.text);
        // The panel stays open after a refused code.
        Assert.True(panel);

        panel.yanZhenMa.text = code;
        panel.registerPeople();
        App.Run(0.2f);
        Assert.Equal("注册成功", panel.rigestmessage.text);
        Assert.Equal("快速注册", panel.zhuce.text);
        App.Run(2f);
        Assert.False(panel);

        string phone2 = "136" + DateTime.Now.Ticks % 100000000;
        register second = SignUpPanel(phone2);
        Assert.Equal("60", second.yanZhenButton.text);
        Assert.Matches("^[0-9]{6}$", App.Code(phone2));
        // After the full 60 s the button offers to resend.
        App.Run(60f);
        Assert.Equal("重发", second.yanZhenButton.text);

        ApiServer.User made = App.State.users.Find(u => u.username == name);
        // The new user's pid points to the user whose recommend code was entered.
        Assert.Equal("GJ0001", App.State.users.Find(u => u.id == made.pid).recommend_code);
        App.SignInWith(name, "secret1");
        Assert.Equal(made.token, Singleton<game_ui>.Instance.token);

        game_login screen = App.LoginScreen();
        // A Button is added to the prefab so that the clone shown by zhucechenggong can be
        // clicked, which destroys it.
        screen.zhucechengongobj.AddComponent<Button>();
        screen.zhucechenggong();
        GameObject done = screen.transform.Find("zhucechengongobj(Clone)").gameObject;
        App.Run(0.1f);
        done.GetComponent<Button>().onClick.Invoke();
        App.Run(0.1f);
        Assert.False(done);
    }

    [Fact]
    public void Forgot_password_sets_a_new_one_that_signs_in()
    {
        ApiServer.User user = App.SignIn();
        passwordreturn panel = App.Make<passwordreturn>();
        panel.huiYuanMing.text = user.username;
        panel.phoneNumber.text = user.phone;
        App.Run(0.1f);
        panel.numberOfYanzhen();
        App.Run(0.1f);
        Assert.Equal("60", panel.yanZhenButton.text);
        panel.yanZhenMa.text = App.Code(user.phone);
        panel.newPassword.text = "changed1";
        panel.passwordChange();
        Runner.Frame(0.1f);
        // One frame shows the busy label. The success message follows, and the panel closes within
        // 2 s.
        Assert.Equal("正在找回", panel.ZHaoHui.text);
        App.Run(0.2f);
        Assert.Equal("密码找回成功", panel.message.text);
        App.Run(2f);
        Assert.False(panel);

        // Signing in with the new password proves the server stored it.
        App.SignInWith(user.username, "changed1");
        Assert.Equal(user.token, Singleton<game_ui>.Instance.token);
    }
}
