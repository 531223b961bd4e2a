/*
 * Exercises UI components that run without a server. Each test resets the scene with App.NewScene,
 * builds components with App.Make, advances time with App.Run and then asserts on Unity state.
 * Shared state such as Singleton<PersonMessage> fields and the static game_start.start flag is set
 * before App.Run, so the components see those values when they start. Tests that swap global paths
 * (PlayerPrefs.path, Application.dataPath) restore them in finally blocks. The xUnit collection
 * keeps these tests from running in parallel with others in "app".
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Screens that need no server: music, clock and labels, small widgets, frame animation, picture copy.
/// </summary>
[Collection("app")]
public class WidgetTests
{
    [Fact]
    public void Music_on_and_off_plays_stops_and_is_saved()
    {
        App.NewScene();
        string saved = PlayerPrefs.path;
        // Points PlayerPrefs at a new temp file with a GUID in its name, so music_is_play starts
        // unset no matter what earlier runs stored.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "fresh-install-" + Guid.NewGuid().ToString("N") + ".json");
        try
        {
            // Reset before any component is made, since the singleton's state can carry over from
            // earlier tests.
            Singleton<PersonMessage>.Instance.is_playing = false;
            App.Make<game_musiv>();
            music toggle = App.Make<music>();
            // A 0.1 s tick lets the components' start-up code run before the audio source is
            // inspected.
            App.Run(0.1f);
            AudioSource bgm = single<sound_manage>.Instance.GetComponent<AudioSource>();
            Assert.True(bgm.isPlaying);
            Assert.Equal("bgm_boss", bgm.clip.name);
            Assert.True(bgm.loop);
            Assert.True(toggle.music_start.activeSelf);

            // Each isTouch call flips the state. The first stops playback and stores 0, and the
            // second restarts it and stores 1, so the assertions depend on this order.
            toggle.isTouch();
            Assert.False(bgm.isPlaying);
            Assert.Equal(0, PlayerPrefs.GetInt("music_is_play"));
            Assert.True(toggle.music_stop.activeSelf);
            Assert.False(toggle.music_start.activeSelf);

            toggle.isTouch();
            Assert.True(bgm.isPlaying);
            Assert.Equal(1, PlayerPrefs.GetInt("music_is_play"));
        }
        finally
        {
            // The file is deleted before the path is restored, because afterwards PlayerPrefs.path
            // would no longer name it.
            File.Delete(PlayerPrefs.path);
            PlayerPrefs.path = saved;
        }

        // game_music is checked apart from the prefs swap. Two touch calls must first show and
        // then hide both music_start objects together.
        game_music panel = App.Make<game_music>();
        panel.touch();
        Assert.True(panel.music_start.activeSelf && panel.music_start_button.activeSelf);
        panel.touch();
        Assert.False(panel.music_start.activeSelf || panel.music_start_button.activeSelf);
    }

    [Fact]
    public void Clock_and_fixed_labels_show_their_texts()
    {
        App.NewScene();
        TimeWorker clock = App.Make<TimeWorker>();
        Text stamp = App.Make<Text>("deta");
        stamp.gameObject.AddComponent<deta>();
        Singleton<PersonMessage>.Instance.title = "公告内容";
        Singleton<PersonMessage>.Instance.game_goggao = "今日收益已满,明天再来";
        Singleton<PersonMessage>.Instance.out_message = "账号已在其他设备登录";
        // Pairs each label type with the text it must show. The expected texts of the last three
        // equal the PersonMessage strings assigned just above.
        var labels = new (Type, string)[]
        {
            (typeof(down), "下一页"), (typeof(up), "上一页"), (typeof(geren), "个人设置"), (typeof(gerenshezhi), "请前往个人中心设置账户"),
            (typeof(queding), "确定"), (typeof(shangyiye), "上一页"), (typeof(xiayiye), "下一页"), (typeof(ye), "页"), (typeof(yja), "意见反馈"),
            (typeof(tuiduishouyi1), "团队收益"), (typeof(goggao), "公告内容"), (typeof(game_goggao), "今日收益已满,明天再来"), (typeof(game_out), "账号已在其他设备登录")
        };
        Text[] texts = new Text[labels.Length];
        for (int i = 0; i < labels.Length; i++)
        {
            // Each Text object is named after its component type before that component is added by
            // Type.
            texts[i] = App.Make<Text>(labels[i].Item1.Name);
            texts[i].gameObject.AddComponent(labels[i].Item1);
        }
        // Set before App.Run so returnGame reads it when it starts.
        Singleton<PersonMessage>.Instance.type = "1";
        returnGame back = App.Make<returnGame>();
        App.Run(0.2f);

        Assert.Matches(@"^\d\d:\d\d:\d\d \d{4}/\d\d/\d\d$", clock.CurrrentTimeText.text);
        // Only the first 11 characters are compared. yyyy.MM.dd. is 4+1+2+1+2+1 = 11 characters,
        // so anything deta appends after the date is ignored.
        Assert.Equal(DateTime.Now.ToString("yyyy.MM.dd."), stamp.text.Substring(0, 11));
        for (int i = 0; i < labels.Length; i++)
        {
            Assert.Equal(labels[i].Item2, texts[i].text);
        }
        // A destroyed UnityEngine.Object converts to false, so this checks that returnGame removed
        // itself.
        Assert.False(back);
    }

    [Fact]
    public void Small_widgets_keep_their_rules()
    {
        App.NewScene();
        check_male sex = App.Make<check_male>();
        sex.male = App.Make<Toggle>("male");
        sex.female = App.Make<Toggle>("female");
        click_text_input input = App.Make<click_text_input>();
        input.text_input.gameObject.AddComponent<Image>();
        pawsoodchange hint = App.Make<pawsoodchange>();
        ZiJinMingXi1 tabs = App.Make<ZiJinMingXi1>();
        Start_move starter = App.Make<Start_move>();
        // Cleared first, so the later assertion proves that Satrt_move set the flag.
        game_start.start = false;
        App.Run(0.1f);

        // Male starts on. Each click handler then sets the other toggle to the opposite of the
        // value passed in: true gives false and false gives true.
        Assert.True(sex.male.isOn && !sex.female.isOn);
        sex.on_female_click(true);
        Assert.False(sex.male.isOn);
        sex.on_male_click(false);
        Assert.True(sex.female.isOn);

        // The input starts disabled. on_click enables it, typed text hides the placeholder after a
        // tick, and a second on_click disables it again.
        Assert.False(input.text_input.enabled);
        input.on_click();
        input.text_input.text = "abc";
        App.Run(0.1f);
        Assert.True(input.text_input.enabled);
        Assert.False(input.place_text.enabled);
        input.on_click();
        Assert.False(input.text_input.enabled);

        // With text1 non-empty, the hint text is expected to be cleared on the next tick.
        hint.text.text = "请输入密码";
        hint.text1.text = "1";
        App.Run(0.1f);
        Assert.Equal("", hint.text.text);

        tabs.Guanggao();
        Assert.True(tabs.guanggao.activeSelf && tabs.guanggaoview.activeSelf && !tabs.zijing.activeSelf && !tabs.zijingview.activeSelf);
        tabs.Money();
        Assert.True(tabs.zijing.activeSelf && tabs.zijingview.activeSelf && !tabs.guanggao.activeSelf);

        // After one tick the static start flag must be set and the starter object destroyed.
        starter.Satrt_move();
        App.Run(0.1f);
        Assert.True(game_start.start);
        Assert.False(starter);
    }

    [Fact]
    public void Moving_widgets_walk_fall_and_go()
    {
        App.NewScene();
        // Left true so the walker moves from the start. It is cleared later to drive the bullet's
        // change.
        game_start.start = true;
        people_move walker = App.Make<people_move>();
        walker.lift_obj = new GameObject("lift").transform;
        walker.right_obj = new GameObject("right").transform;
        walker.lift_obj.position = new Vector3(0, 0, 0);
        walker.right_obj.position = new Vector3(100, 0, 0);
        walker.transform.position = new Vector3(50, 0, 0);
        zidan bullet = App.Make<zidan>();
        bullet.gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
        xiaojiantou arrow = App.Make<xiaojiantou>();
        arrow.gameObject.AddComponent<Image>();
        Singleton<PersonMessage>.Instance.today_most_money = "浏览成功";
        Singleton<PersonMessage>.Instance.money = "0.50";
        // The coin is spawned from the add_coin prefab under Canvas. Its label must join a fixed
        // prefix with the money string set above.
        add_coin coin = UnityEngine.Object.Instantiate(resource_manager.load_prefab("add_coin"), GameObject.Find("Canvas").transform).GetComponent<add_coin>();

        App.Run(1f);
        // Starting at x = 50 between the markers at 0 and 100, the walker must be at x = 10 after
        // 1 s, to 2 decimal places.
        Assert.Equal(10f, walker.transform.position.x, 2);
        Assert.Equal(new Vector3(1, 1, 1), walker.transform.localScale);
        Assert.Equal(-250, bullet.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Same(arrow.GetComponent<Image>(), arrow.localTriangle);
        Assert.Equal("浏览收益+0.50", coin.transform.Find("Text").GetComponent<Text>().text);
        Assert.True(coin.transform.position.y > 50);

        App.Run(1.5f);
        // After 2.5 s in total, the negative x scale shows that the walker has turned, and the
        // coin must be destroyed.
        Assert.Equal(new Vector3(-1, 1, 1), walker.transform.localScale);
        Assert.False(coin);
        game_start.start = false;
        // With start cleared, 5 s must make the bullet's body dynamic, and 3 s more must destroy
        // the bullet.
        App.Run(5f);
        Assert.False(bullet.GetComponent<Rigidbody2D>().isKinematic);
        App.Run(3f);
        Assert.False(bullet);
    }

    [Fact]
    public void Frame_animation_loops_the_walk_sprites()
    {
        App.NewScene();
        GameObject sprite = new GameObject("anim");
        // Unity delays Awake and OnEnable on an inactive object, so those calls wait until
        // walk_anim and anim_com are assigned.
        sprite.SetActive(false);
        Image image = sprite.AddComponent<Image>();
        frame_anim anim = sprite.AddComponent<frame_anim>();
        test host = sprite.AddComponent<test>();
        Texture2D tex = new Texture2D(1, 1);
        host.walk_anim = new[] { Sprite.Create(tex, new Rect(0, 0, 1, 1), Vector2.zero), Sprite.Create(tex, new Rect(0, 0, 1, 1), Vector2.zero), Sprite.Create(tex, new Rect(0, 0, 1, 1), Vector2.zero) };
        host.anim_com = anim;
        sprite.SetActive(true);

        // Total elapsed time is 0.1, 0.3 and then 0.7 s. The expected frames are 0, 1 and then 0,
        // so the three-sprite cycle has wrapped by the last check.
        App.Run(0.1f, 0.1f);
        Assert.Same(host.walk_anim[0], image.sprite);
        App.Run(0.2f, 0.1f);
        Assert.Same(host.walk_anim[1], image.sprite);
        App.Run(0.4f, 0.1f);
        Assert.Same(host.walk_anim[0], image.sprite);
    }

    [Fact]
    public void Local_picture_is_copied_into_resources()
    {
        App.NewScene();
        // Builds a unique data folder with a Resources subfolder that holds a 3x2 PNG with one red
        // pixel.
        string data = Path.Combine(Path.GetTempPath(), "res-online-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(data, "Resources"));
        string old = Application.dataPath;
        Texture2D picture = new Texture2D(3, 2);
        picture.SetPixel(2, 1, Color.red);
        File.WriteAllBytes(Path.Combine(data, "Resources", "a.png"), picture.EncodeToPNG());
        // The same encoded PNG is also written to this fixed path and deleted in finally.
        File.WriteAllBytes("E:\\\\1\\UnityAR.jpg", picture.EncodeToPNG());
        Application.dataPath = data;
        try
        {
            App.Make<Res_online>();
            App.Run(0.2f);
            Assert.Contains("a", App.Log);
            // The bytes in Resources/1.png must equal the encoded picture exactly.
            byte[] written = File.ReadAllBytes(Path.Combine(data, "Resources", "1.png"));
            Assert.Equal(picture.EncodeToPNG(), written);
        }
        finally
        {
            // Restores dataPath and removes both files even if an assertion above failed.
            Application.dataPath = old;
            File.Delete("E:\\\\1\\UnityAR.jpg");
            Directory.Delete(data, true);
        }
    }
}
