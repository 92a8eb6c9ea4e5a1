// Stand-in for the Unity engine's Light, AudioSource and assets (AudioClip, Texture2D, TextAsset)
// and for Resources.Load, which reads the Resources folder beside the program. Nothing is drawn
// or heard.
using System;
using System.IO;

namespace UnityEngine
{
    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1f;
        public AudioClip clip;
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = clip != null;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The path is under the Resources folder, with or without its extension; null where no
        /// such file is.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!File.Exists(file))
            {
                string dir = Path.GetDirectoryName(file);
                if (!Directory.Exists(dir))
                    return null;
                file = Array.Find(Directory.GetFiles(dir), o => Path.GetFileNameWithoutExtension(o) == Path.GetFileName(path));
                if (file == null)
                    return null;
            }
            T asset = new T();
            asset.name = Path.GetFileNameWithoutExtension(file);
            if (asset is TextAsset textAsset)
                textAsset.text = File.ReadAllText(file);
            return asset;
        }
    }
}
