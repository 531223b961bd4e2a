using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the server stand-in once, points the proxy at it and gives the tests their own
/// PlayerPrefs file.
/// </summary>
public class ServerFixture : IDisposable
{
    public static ApiServer.Server server;
    public static readonly List<string> log = new List<string>();

    public ServerFixture()
    {
        string here = AppContext.BaseDirectory;
        server = ApiServer.Server.Start(0, Path.Combine(here, "seed.json"), Path.Combine(here, "www"));
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "tests-playerprefs-" + Guid.NewGuid().ToString("N") + ".json");
        Debug.quiet = true;
        Debug.logged += line => { lock (log) { log.Add(line); } };
    }

    public void Dispose()
    {
        server.Stop();
        File.Delete(PlayerPrefs.path);
    }
}

[CollectionDefinition("app")]
public class AppCollection : ICollectionFixture<ServerFixture>
{
}

/// <summary>
/// Builds scenes as the scenes would and drives frames as a phone does.
/// </summary>
public static class App
{
    /// <summary>
    /// The scenes loaded since NewScene, and what builds each of them beside its Canvas and HttpWork.
    /// </summary>
    public static readonly List<string> loaded = new List<string>();
    public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

    static App()
    {
        UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
        {
            loaded.Add(scene.name);
            new GameObject("Canvas").AddComponent<Canvas>();
            new GameObject("HttpWork").AddComponent<HttpWork>();
            if (builders.TryGetValue(scene.name, out Action build))
            {
                build();
            }
        };
    }

    public static ApiServer.State State
    {
        get { return ServerFixture.server.State; }
    }

    /// <summary>
    /// An empty scene with its Canvas and HttpWork, as every scene of the app has.
    /// </summary>
    public static void NewScene()
    {
        Runner.Reset();
        loaded.Clear();
        builders.Clear();
        new GameObject("Canvas").AddComponent<Canvas>();
        new GameObject("HttpWork").AddComponent<HttpWork>();
    }

    /// <summary>
    /// Adds T on a new object under the Canvas, each public Text, InputField, Image, Transform or
    /// GameObject field given an object of its own, then wakes it.
    /// </summary>
    public static T Make<T>(string name = null, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name ?? typeof(T).Name);
        go.SetActive(false);
        go.transform.SetParent(parent ?? GameObject.Find("Canvas").transform, false);
        T component = go.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = field.FieldType;
            if (t == typeof(Text) || t == typeof(InputField) || t == typeof(Image) || t == typeof(Transform) || t == typeof(GameObject))
            {
                GameObject child = new GameObject(field.Name);
                child.transform.SetParent(go.transform, false);
                object value = t == typeof(GameObject) ? child : t == typeof(Transform) ? child.transform : (object)child.AddComponent(t);
                field.SetValue(component, value);
            }
        }
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// Runs frames of dt seconds for the given time, letting requests in flight answer first.
    /// </summary>
    public static void Run(float seconds, float dt = 0.1f)
    {
        for (float t = 0; t < seconds - 0.0001f; t += dt)
        {
            Runner.WaitForRequests();
            Runner.Frame(dt);
        }
        Runner.WaitForRequests();
    }

    /// <summary>
    /// Runs frames of 0.1 s until done holds, for at most maxSeconds; false if it never did.
    /// </summary>
    public static bool RunUntil(Func<bool> done, float maxSeconds = 30)
    {
        for (float t = 0; t < maxSeconds && !done(); t += 0.1f)
        {
            Run(0.1f);
        }
        return done();
    }

    /// <summary>
    /// A fresh type "0" user on the server, signed in through the app's own login request in a new
    /// session, where no screen has yet set the flags that keep user info from changing scene.
    /// </summary>
    public static ApiServer.User SignIn(string type = "0", string referrerCode = "")
    {
        string name = "u" + Guid.NewGuid().ToString("N").Substring(0, 8);
        ApiServer.User referrer = State.users.FirstOrDefault(u => u.recommend_code == referrerCode);
        ApiServer.User user = State.AddUser(name, "pw" + name, "139" + (State.users.Count + 10000000).ToString(), "测试", "110101199001011234", type, referrer == null ? 0 : referrer.id);
        NewScene();
        Singleton<BankMessage>.Instance.is_bank = false;
        Singleton<BankMessage>.Instance.user_id = null;
        Singleton<ZhiFuBaoMessage>.Instance.is_zhifubao = false;
        Singleton<ZhiFuBaoMessage>.Instance.user_id = null;
        TiXian.isback = gerenzhongxin.isback = message.gaming = false;
        HttpWork.instance.loginNumber(user.username, user.password);
        Run(0.3f);
        NewScene();
        return user;
    }

    public static string Code(string phone)
    {
        return State.codes[phone];
    }

    public static IEnumerable<GameObject> Under(string name)
    {
        foreach (Transform t in GameObject.Find("Canvas").transform)
        {
            if (t.gameObject.name.StartsWith(name))
            {
                yield return t.gameObject;
            }
        }
    }

    public static List<string> Log
    {
        get { lock (ServerFixture.log) { return ServerFixture.log.ToList(); } }
    }

    /// <summary>
    /// Moves a list's page and total out of the list onto the Canvas, and gives the page six labels
    /// Text1..Text6, each carrying T and a Button.
    /// </summary>
    public static void Pager<T>(Transform page, Text total) where T : Component
    {
        page.SetParent(GameObject.Find("Canvas").transform, false);
        total.transform.SetParent(GameObject.Find("Canvas").transform, false);
        for (int i = 1; i <= 6; i++)
        {
            GameObject label = new GameObject("Text" + i);
            label.transform.SetParent(page, false);
            label.AddComponent<Text>().text = i.ToString();
            label.AddComponent<Button>();
            label.AddComponent<T>();
        }
    }

    /// <summary>
    /// The last popup opened from that prefab under the Canvas.
    /// </summary>
    public static GameObject Opened(string prefab)
    {
        return Under(prefab + "(Clone)").LastOrDefault();
    }

    public static game_login LoginScreen()
    {
        NewScene();
        game_login.is_touch = false;
        return Make<game_login>();
    }

    /// <summary>
    /// Signs in on the login screen as a user does.
    /// </summary>
    public static game_login SignInWith(string username, string password)
    {
        game_login screen = LoginScreen();
        Run(0.1f);
        screen.username.text = username;
        screen.userpassword.text = password;
        screen.login();
        Run(0.1f);
        return screen;
    }
}
