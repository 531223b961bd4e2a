/*
 * Downloads an image with Unity's WWW class and shows it on image as a sprite scaled to width by
 * height. Start loads a fixed address, and pic_load lets other code load any URL. Each call starts
 * its own coroutine, so the download that finishes last sets the sprite. The static instance
 * property finds an HttpWork in the scene and caches it in _instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

public class Www : MonoBehaviour {

    public Image image;
    public object OBJ;

    public game_ui message;

    public static HttpWork instance
    {
        get
        {
            // The search runs only while _instance is null. FindObjectOfType returns null when no
            // HttpWork exists, so the search repeats on the next access.
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(HttpWork)) as HttpWork;
            }
            return _instance;
        }
    }
    public static HttpWork _instance;
    public int width = 200;
    public int height = 200;


    // Start is called before the first frame update
    void Start () {
        message = new game_ui();
        IEnumerator i = Load("http://media.example/video/2.png");
        Debug.Log(Application.dataPath);
        StartCoroutine(i);    // 开启携程
    }

    public void pic_load(string url)
    {
        StartCoroutine(Load(url));    // 开启携程
    }

    IEnumerator Load (string path) {
        WWW www = new WWW (path);
        yield return www;
        // A failed download keeps the sprite as it was.
        if (www.error != null) {
            yield break;
        }

        // The 500 by 500 size is only a start, because LoadImageIntoTexture resizes the texture to
        // the downloaded image.
        Texture2D tex2d = new Texture2D (500, 500);
        www.LoadImageIntoTexture(tex2d);
        tex2d = ScaleTexture(tex2d, width, height);
        Debug.Log (www.bytes.Length);
        // The rect matches the scaled texture, so the sprite covers the whole image, with its
        // pivot at the bottom-left.
        Sprite spr = Sprite.Create (tex2d, new Rect (0, 0, width, height), Vector2.zero);
        image.sprite = spr;
    }

    public Texture2D ScaleTexture (Texture2D source, int Width, int Height) {
        Texture2D tex = new Texture2D (Width, Height, source.format, false);
        for (int i = 0; i < tex.height; i++) {
            for (int j = 0; j < tex.width; j++) {
                // Samples at j/width and i/height. With width 200 the last column reads u =
                // 199/200 = 0.995, not 1.
                Color color = source.GetPixelBilinear ((float) j / tex.width, (float) i / tex.height);
                tex.SetPixel (j, i, color);
            }
        }
        // Apply uploads the SetPixel changes to the GPU; without it the sprite would show the
        // unfilled texture.
        tex.Apply ();
        return tex;
    }
    IEnumerator www () {
        WWW w = new WWW("http://api.example/api/ad");
        yield return w;
        Debug.Log(w);
        string text = w.text;

        my_obj obj= new my_obj();
        JsonUtility.FromJsonOverwrite(text, obj);
        
    }
    // Update is called once per frame
    void Update () {

    }
}
