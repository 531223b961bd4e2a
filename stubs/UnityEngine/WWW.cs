// Stand-in for Unity's WWW and WWWForm on HttpClient: GET without post data, else a POST of the
// url-encoded form, with the headers given. HttpClient keeps .NET's default proxy (http_proxy).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        volatile bool done;

        public string url { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get; private set; } = "";
        public string error { get; private set; }

        public bool isDone
        {
            get { return done; }
        }

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Interlocked.Increment(ref Runner.pendingRequests);
            Task.Run(() => Fetch(postData, headers));
        }

        async Task Fetch(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    Answer(File.ReadAllBytes(url.Substring("file://".Length)), null);
                    return;
                }
                using (HttpClient client = new HttpClient())
                using (HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
                {
                    client.Timeout = TimeSpan.FromSeconds(30);
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        // Any post data is sent as form-urlencoded, and a Content-Type in the
                        // given headers is dropped, whereas Unity sends the Content-Type the
                        // caller passes.
                        request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                    }
                    foreach (KeyValuePair<string, string> header in headers ?? new Dictionary<string, string>())
                    {
                        if (!header.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                        {
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                    using (HttpResponseMessage response = await client.SendAsync(request))
                    {
                        byte[] body = await response.Content.ReadAsByteArrayAsync();
                        Answer(body, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase);
                    }
                }
            }
            catch (Exception e)
            {
                Answer(new byte[0], e.Message);
            }
        }

        void Answer(byte[] body, string failure)
        {
            bytes = body;
            text = Encoding.UTF8.GetString(body);
            error = failure;
            done = true;
            Interlocked.Decrement(ref Runner.pendingRequests);
        }

        /// <summary>
        /// The downloaded picture; an 8x8 texture where the bytes are no picture, as in Unity.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                Texture2D result = new Texture2D(8, 8);
                result.LoadImage(bytes);
                return result;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            tex.LoadImage(bytes);
        }

        public override string ToString()
        {
            return "WWW " + url;
        }
    }

    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); }
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));
        }
    }
}
