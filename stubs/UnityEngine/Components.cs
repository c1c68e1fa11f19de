// Plain stand-in for the Unity engine (not Unity itself): the built-in components, PlayerPrefs and WWW
// that the scripts in src/ use, with only the members they call.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        /// <summary>The frame moves the object by it.</summary>
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public bool enabled = true;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>There is no sound here: Play records that it played.</summary>
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    /// <summary>Kept in memory for the run; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }
    }

    /// <summary>
    /// A real HTTP GET through .NET's HttpClient, which honours the http_proxy setting. The request is
    /// made at once, so the coroutine that yields it finds it done on the next frame.
    /// </summary>
    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();

        public string text;
        public string error;

        public WWW(string url)
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (AggregateException e)
            {
                error = e.InnerException.Message;
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>There are no scene files: loading makes the named scene active and clears the old one's objects.</summary>
    public static class SceneManager
    {
        private static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            Host.Clear();
            active = new Scene { name = sceneName };
        }
    }
}
