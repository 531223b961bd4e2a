// Stand-in for Unity's Texture2D, Sprite and AudioClip. Pictures are decoded with StbImageSharp and
// written with StbImageWriteSharp; pixels are kept from the bottom row up, as in Unity.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGBA32 = 4
    }

    public class Texture2D : Object
    {
        Color[] pixels;

        public int width { get; private set; }
        public int height { get; private set; }
        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            pixels = new Color[width * height];
        }

        /// <summary>
        /// Takes the size and pixels of a PNG or JPEG; false, leaving the texture as it was, where
        /// the bytes are no picture.
        /// </summary>
        internal bool LoadImage(byte[] data)
        {
            ImageResult image;
            try
            {
                image = ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
            }
            catch (Exception)
            {
                return false;
            }
            width = image.Width;
            height = image.Height;
            pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f);
                }
            }
            return true;
        }

        Color GetPixel(int x, int y)
        {
            x = Math.Clamp(x, 0, width - 1);
            y = Math.Clamp(y, 0, height - 1);
            return pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height)
            {
                pixels[y * width + x] = color;
            }
        }

        /// <summary>
        /// Samples past an edge are clamped to the edge pixel whatever the wrap mode; Unity follows
        /// the texture's wrapMode, which repeats by default.
        /// </summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float fx = u * width - 0.5f, fy = v * height - 0.5f;
            int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
            float tx = fx - x, ty = fy - y;
            Color a = Mix(GetPixel(x, y), GetPixel(x + 1, y), tx);
            Color b = Mix(GetPixel(x, y + 1), GetPixel(x + 1, y + 1), tx);
            return Mix(a, b, ty);
        }

        static Color Mix(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        /// <summary>
        /// Empty, as nothing is drawn; Unity's Apply uploads the pixel changes to the graphics
        /// card.
        /// </summary>
        public void Apply()
        {
        }

        public byte[] EncodeToPNG()
        {
            byte[] data = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[y * width + x];
                    int i = ((height - 1 - y) * width + x) * 4;
                    data[i] = (byte)Math.Round(c.r * 255);
                    data[i + 1] = (byte)Math.Round(c.g * 255);
                    data[i + 2] = (byte)Math.Round(c.b * 255);
                    data[i + 3] = (byte)Math.Round(c.a * 255);
                }
            }
            using (MemoryStream stream = new MemoryStream())
            {
                new ImageWriter().WritePng(data, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
                return stream.ToArray();
            }
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            // rect and pivot are ignored and the sprite keeps neither; Unity uses them to pick the
            // area and pivot of the sprite.
            return new Sprite { texture = texture, name = texture.name };
        }
    }

    /// <summary>
    /// Holds no samples or length, unlike Unity's AudioClip.
    /// </summary>
    public class AudioClip : Object
    {
    }
}
