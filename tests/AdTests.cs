using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

/// <summary>
/// Watching ads to earn, and the online check that runs beside it.
/// </summary>
[Collection("app")]
public class AdTests
{
    /// <summary>
    /// The game_start scene: the money labels, the music, and objMove with its lift and right ends.
    /// </summary>
    static game_start GameScene()
    {
        // Written before the scene change so that the value is already in the PlayerPrefs file
        // when the builder's components wake.
        PlayerPrefs.SetInt("music_is_play", 1);
        game_start game = null;
        // App's sceneLoaded handler calls this builder after it has created the scene's Canvas and
        // HttpWork, so every Make call here lands under that Canvas.
        App.builders["game_start"] = () =>
        {
            game = App.Make<game_start>();
            App.Make<game_musiv>();
            objMove mover = App.Make<objMove>();
            // These two lines give objMove's right end a right_obj and add a child named lift,
            // which is why the tile list below holds lift and right beside the three tiles.
            mover.right.gameObject.AddComponent<right_obj>();
            new GameObject("lift").transform.SetParent(mover.transform, false);
        };
        App.Make<message>().SceneChange();
        // A single 0.1 s frame lets the load and the builder run; without it, game would still be
        // null when it is returned.
        Runner.Frame(0.1f);
        return game;
    }

    [Fact]
    public void Ads_open_in_turn_are_credited_and_counted_down()
    {
        ApiServer.User user = App.SignIn();
        game_start game = GameScene();
        Transform tiles = ((objMove)GameObject.FindObjectOfType(typeof(objMove))).transform;
        App.Run(0.5f);
        // The names are sorted, so the check holds whatever order the children were added in.
        Assert.Equal(new[] { "1", "2", "3", "lift", "right" }, tiles.Cast<Transform>().Select(t => t.gameObject.name).OrderBy(n => n).ToArray());
        Assert.Equal(new[] { "0", "1", "2" }, Enumerable.Range(1, 3).Select(i => tiles.Find(i.ToString()).GetComponent<ui_move>().type).ToArray());
        Assert.Equal(200, tiles.Find("1/Image").GetComponent<Image>().sprite.texture.width);

        // After 6 s the popup must still be closed, and it must open within the next second, which
        // pins its opening time to between 6 and 7 s.
        App.Run(6f);
        Assert.Null(App.Opened("wenzi"));
        Assert.True(App.RunUntil(() => App.Opened("wenzi") != null, 1));
        GameObject text = App.Opened("wenzi");
        Assert.Equal("每天浏览广告，轻松赚取收益。", text.transform.Find("Image/GameObject/Image/Text1").GetComponent<Text>().text);
        // The first ad has already been counted on the server by the time its popup opens, and
        // tile 1 has switched its sprite.
        Assert.Equal(1, App.State.AdsToday(user));
        Assert.Equal("IMG_3053", tiles.Find("1").GetComponent<Image>().sprite.name);
        App.Run(5.05f);
        Assert.Equal("5", text.transform.Find("clock").GetComponent<Text>().text);

        // The check relies on the popup comparing as false once it has been destroyed, which
        // happens within 5.1 s.
        Assert.True(App.RunUntil(() => !text, 5.1f));
        add_coin coin = App.Opened("add_coin").GetComponent<add_coin>();
        App.Run(0.1f);
        Assert.Equal("浏览收益+0.50", coin.transform.Find("Text").GetComponent<Text>().text);
        // coin_music is private, so the test reads it through reflection on the sound_manage
        // singleton.
        AudioSource sound = (AudioSource)typeof(sound_manage).GetField("coin_music", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(single<sound_manage>.Instance);
        Assert.True(sound.isPlaying);
        Assert.Equal("choujiang2", sound.clip.name);
        // Both labels show 0.50 because the user is new, so today's income equals the total.
        Assert.Equal("0.50", game.todayMoney.text);
        Assert.Equal("0.50", game.totalMoney.text);

        // Ad 2, the image, and ad 3, the video, open in turn, each within the time allowed here.
        Assert.True(App.RunUntil(() => App.Opened("image") != null, 7.1f));
        App.Run(0.2f);
        Assert.Equal(200, App.Opened("image").transform.Find("Image (1)/Image").GetComponent<Image>().sprite.texture.width);
        Assert.True(App.RunUntil(() => App.Opened("player") != null, 17.1f));
        VideoPlayer video = App.Opened("player").transform.Find("player/video").GetComponent<VideoPlayer>();
        Assert.Equal("http://media.app-host.example/video3.mp4", video.url);
        Assert.Equal(360, tiles.Find("right").position.x);
        App.Run(0.2f);
        Assert.Equal(3, App.State.AdsToday(user));
        Assert.Equal(2.30m, user.balance);
    }

    [Fact]
    public void Each_tile_takes_its_ads_change_also_after_the_scene_is_opened_again()
    {
        App.SignIn();
        // The scene is opened twice, so the change must reach the tiles of the second game_start.
        GameScene();
        App.Run(0.5f);
        GameScene();
        App.Run(0.5f);
        System.Text.Json.JsonElement video = App.State.ads[2];
        // The third ad's money changes from 1.00 to 1.50 and its logo from logo3 to logo1; Clone
        // gives an element that stays valid after its JsonDocument is gone.
        string changed = video.GetRawText().Replace("\"1.00\"", "\"1.50\"").Replace("logo3", "logo1");
        App.State.ads[2] = System.Text.Json.JsonDocument.Parse(changed).RootElement.Clone();
        try
        {
            for (int i = 0; i < 3; i++)
            {
                // The timer is called three times, with a frame between calls, so that each tile
                // has its turn to take the change.
                HttpWork.instance.ad_timing();
                App.Run(0.1f);
            }
        }
        finally
        {
            // The original ad is put back even if a step fails, because later tests share the
            // server state.
            App.State.ads[2] = video;
        }
        ui_move tile = GameObject.Find("3").GetComponent<ui_move>();
        Assert.Equal(("1.50", "http://media.app-host.example/logo1.png"), (tile.money, tile.logo));
    }

    [Fact]
    public void At_the_daily_limit_the_popup_shows_and_nothing_is_credited()
    {
        ApiServer.User user = App.SignIn();
        // Twenty ad records of 0.50 each reach the daily limit, and a balance of 10 afterwards
        // shows that nothing more was credited.
        for (int i = 0; i < 20; i++)
        {
            App.State.AddFund(user, "1", "0", 0.5m, 0);
        }
        GameScene();
        Start_move starter = App.Make<Start_move>();
        App.Run(0.5f);
        Assert.Equal("今日收益已满,明天再来", App.Opened("game_goggao").GetComponent<Text>().text);
        Assert.False(game_start.start);

        starter.Satrt_move();
        App.Run(17.5f);
        Assert.Equal("今日收益已满", App.Opened("add_coin").transform.Find("Text").GetComponent<Text>().text);
        Assert.Equal(10m, user.balance);
    }

    [Fact]
    public void Online_check_shows_game_out_once_the_token_is_superseded()
    {
        ApiServer.User user = App.SignIn();
        Singleton<PersonMessage>.Instance.scee = 2;
        single<sound_manage>.Instance.netinit();
        App.Run(5.1f);
        Assert.Null(App.Opened("game_out"));
        // Signing the same user in again on the server supersedes the token the app holds.
        App.State.Login(user);
        App.Run(5.5f);
        Assert.Equal("账号已在其他设备登录", App.Opened("game_out").GetComponent<Text>().text);
        // Ten more seconds of checks must still leave only one game_out popup, not a new one on
        // each check.
        App.Run(10f);
        Assert.Single(App.Under("game_out"));
    }

    [Fact]
    public void Online_check_without_a_server_shows_net_out()
    {
        App.SignIn();
        string said = null;
        Singleton<event_manager>.Instance.add_listener("loginmessage", (name, udata) => said = (string)udata);
        Singleton<PersonMessage>.Instance.scee = 3;
        single<sound_manage>.Instance.netinit();
        System.Net.IWebProxy proxy = System.Net.Http.HttpClient.DefaultProxy;
        // Loopback port 1 makes every request fail. This works because the stub WWW builds a new
        // HttpClient for each request, and the finally block restores the fixture's proxy.
        System.Net.Http.HttpClient.DefaultProxy = new System.Net.WebProxy("http://127.0.0.1:1");
        try
        {
            App.Run(5.1f);
        }
        finally
        {
            System.Net.Http.HttpClient.DefaultProxy = proxy;
        }
        Assert.NotNull(App.Opened("net_out"));
        Assert.Equal("网络中断,请重新登陆", said);
        Assert.False(Singleton<PersonMessage>.Instance.is_login);
        single<sound_manage>.Instance.stopnetinit();
    }
}
