/*
 * Downloads an image from a URL and shows it as this object's Image sprite, resampled to 60 by 60
 * pixels; instance finds the first ImAge in the scene on first use and caches it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ImAge : MonoBehaviour
{
    public static ImAge _instance;
    int width = 60;
    int height = 60;

    public static ImAge instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ImAge)) as ImAge;
            }

            return _instance;
        }
    }
    // Use this for initialization
    void Start()
    {

    }
   
    //实时读取
    public void load_Logo(string url)
    {
        StartCoroutine(Load(url));
    }

   
    IEnumerator Load(string path)
    {

        WWW www = new WWW(path);
        yield return www;
        // A failed download keeps the sprite as it was.
        if (www.error != null)
        {
            yield break;
        }
        Texture2D tex2d = new Texture2D(width, height);
        // Loading replaces the 60 by 60 placeholder with the image at its own size, which is why
        // ScaleTexture then resamples it back.
        www.LoadImageIntoTexture(tex2d);
        tex2d = ScaleTexture(tex2d, width, height);
        Debug.Log(www.bytes.Length);
        Sprite spr = Sprite.Create(tex2d, new Rect(0, 0, width, height), Vector2.zero);
        transform.GetComponent<Image>().sprite = spr;
    }

    public Texture2D ScaleTexture(Texture2D source, int Width, int Height)
    {
        //缩放
        Texture2D texture = new Texture2D(Width, Height, source.format, false);
        for (int i = 0; i < texture.height; i++)
        {
            for (int j = 0; j < texture.width; j++)
            {
                // Samples at fractions j/width and i/height, so for a 60-pixel target column 30
                // reads the source at 0.5 and the last column at 59/60, never 1.
                Color newColor = source.GetPixelBilinear((float)j / texture.width, (float)i / texture.height);
                texture.SetPixel(j, i, newColor);
            }
        }
        texture.Apply();
        return texture;
    }
    

}
