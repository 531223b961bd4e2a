/*
 * Checks three screens of a signed-in user against the test server: feedback submission, the
 * about-us article, and the referral code screen with its copy button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Feedback, about us and the referral code screen of a signed-in user.
/// </summary>
[Collection("app")]
public class ProfileTests
{
    [Fact]
    public void Feedback_refuses_empty_content_and_is_sent()
    {
        ApiServer.User user = App.SignIn();
        banbenfankui form = App.Make<banbenfankui>();
        App.Run(0.1f);
        form.VersionMessage();
        Assert.Equal("内容不能为空", form.returntext.text);
        // The field's own prompt text counts as empty, so it is refused just like a blank field.
        form.text.text = "填写反馈意见";
        form.VersionMessage();
        Assert.Equal("内容不能为空", form.returntext.text);
        form.text.text = "广告太少了";
        form.VersionMessage();
        App.Run(0.1f);
        Assert.Equal("提交成功", form.returntext.text);
        // Each feedback row is a list of strings, with the user id first and the content second.
        Assert.Contains(App.State.feedback, f => f[0] == user.id.ToString() && f[1] == "广告太少了");
    }

    [Fact]
    public void About_us_shows_the_article()
    {
        App.SignIn();
        aboutus page = App.Make<aboutus>();
        App.Run(0.2f);
        // The page shows article "2" from the server's articles.
        Assert.Equal(App.State.articles["2"], page.text.text);
    }

    [Fact]
    public void Referral_code_screen_shows_and_copies_the_code()
    {
        ApiServer.User user = App.SignIn();
        userDataTui screen = App.Make<userDataTui>();
        App.Run(0.1f);
        Assert.Equal("用户名：" + user.username, screen.Id.text);
        Assert.Equal("手机号：" + user.phone, screen.PhoneNumber.text);
        Assert.Equal("推广码：" + user.recommend_code, screen.tui.text);
        // copy puts the bare code, without its label, on the system clipboard.
        screen.copy();
        Assert.Equal(user.recommend_code, GUIUtility.systemCopyBuffer);
    }
}
