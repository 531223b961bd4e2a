// The start: does the host's part and no more. It starts the server stand-in, points http_proxy at
// it, builds FirstScene (a Canvas, HttpWork, BanBen with the texts, panels and buttons it names),
// runs frames and prints the screen's texts and each scene that loads, until the app rests on a
// scene that no code builds.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        string here = AppContext.BaseDirectory;
        ApiServer.Server server = ApiServer.Server.Start(0, Path.Combine(here, "seed.json"), Path.Combine(here, "www"));
        Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + server.Port);
        Debug.quiet = true;
        bool built = false;
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            Console.WriteLine("== scene " + scene.name);
            built = scene.name == "FirstScene";
            if (built)
            {
                FirstScene();
            }
        };
        SceneManager.LoadScene("FirstScene");
        string shown = "";
        for (int frame = 0, rest = 0; frame < 600 && rest < 10; frame++)
        {
            Runner.WaitForRequests();
            Runner.Frame(0.1f);
            string texts = Runner.ScreenTexts();
            if (texts != shown)
            {
                Console.Write(texts);
                shown = texts;
            }
            rest = built ? 0 : rest + 1;
        }
        server.Stop();
    }

    static void FirstScene()
    {
        Transform canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;
        new GameObject("HttpWork").AddComponent<HttpWork>();
        GameObject root = new GameObject("BanBen");
        root.SetActive(false);
        root.transform.SetParent(canvas, false);
        BanBen check = root.AddComponent<BanBen>();
        check.zhuangtai = Label("zhuangtai", root.transform);
        check.BanBenHao = Label("BanBenHao", root.transform);
        check.Test = Label("Test", root.transform);
        check.UpDatePlane = new GameObject("UpDatePlane");
        check.UpDatePlane.transform.SetParent(canvas, false);
        check.GengXinNeiRong = Label("GengXinNeiRong", check.UpDatePlane.transform);
        check.concel = Label("concel", check.UpDatePlane.transform).gameObject.AddComponent<Button>();
        check.DownLoad = Label("DownLoad", check.UpDatePlane.transform).gameObject.AddComponent<Button>();
        check.TingFuPlane = new GameObject("TingFuPlane");
        check.TingFuPlane.transform.SetParent(canvas, false);
        check.TingFuXiangQing = Label("TingFuXiangQing", check.TingFuPlane.transform);
        root.SetActive(true);
    }

    static Text Label(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.AddComponent<Text>();
    }
}
