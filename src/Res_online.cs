using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Res_online : MonoBehaviour
{
    //资源在服务器上地址
    string sourceFile;
    //资源在客户端本地存放的地址
    string destFile;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(GetTexture("E:\\\\1\\UnityAR.jpg"));
        // Loads all Resources assets; the next line reads element 0, so at least one asset must
        // exist there.
        Object[] cubes = Resources.LoadAll(string.Empty);
        Debug.Log(cubes[0].name);
    }
    IEnumerator GetTexture(string url)
    {
        WWW www = new WWW("file://" + url);
        yield return www;
        if (www.isDone && www.error == null)
        {
            Texture2D copytex = www.texture;
            byte[] pngData = copytex.EncodeToPNG();
            System.IO.File.WriteAllBytes(Application.dataPath + "/Resources/1.png", pngData);
        }

    }
}
