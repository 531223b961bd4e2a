/*
 * Loads an image from a URL into this object's Image sprite at the image's own size. Loading
 * starts either from a direct load_Logo call or from a "loadlogo" event, which is subscribed in
 * Start and removed in OnDestroy. instance finds the first LOGO_LOad in the scene on first use and
 * caches it.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class LOGO_LOad : MonoBehaviour
{public string url;
    public static LOGO_LOad _instance;
   
    public static LOGO_LOad instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(LOGO_LOad)) as LOGO_LOad;
            }
            
            return _instance;
        }

    }

    void Update () {
	}

    private void Start()
    {
       
        Singleton<event_manager>.Instance.add_listener("loadlogo", loadlogo);
    }


    private void OnDestroy()
    {
        Singleton<event_manager>.Instance.remove_listener("loadlogo", loadlogo);
    }


    public void loadlogo(string name, object udata)
    {
  
        // The event payload must be the URL as a string; any other type fails the cast.
        StartCoroutine(Load ((string)udata));
    }

    //实时读取
    public void load_Logo(string url)
    {

        StartCoroutine(Load (url));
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
        Texture2D tex2d = new Texture2D(2, 2);
        www.LoadImageIntoTexture(tex2d);
        // The rectangle is read after loading, so the sprite spans the whole downloaded image
        // rather than the 2 by 2 placeholder.
        Sprite spr = Sprite.Create(tex2d, new Rect(0, 0, tex2d.width, tex2d.height), Vector2.zero);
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
                Color newColor = source.GetPixelBilinear((float)j / texture.width, (float)i / texture.height);
                texture.SetPixel(j, i, newColor);
            }
        }
        texture.Apply();
        
        return texture;
    }

}
