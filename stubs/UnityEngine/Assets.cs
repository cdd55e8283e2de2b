// Stand-in for UnityEngine's assets (Unity is not rebuilt): Texture2D, Font, AudioClip, Material,
// Resources.Load reading the files under src/Assets/Resources as Unity does, and PlayerPrefs kept
// in a file so that settings and statistics outlive a run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public Texture2D(string name) { this.name = name; }
    }

    public class Font : Object { }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = new Color(1, 1, 1, 1);
    }

    public static class Resources
    {
        /// <summary>The folder Resources.Load reads: src/Assets/Resources above the running program.</summary>
        public static string root = FindRoot();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        static string FindRoot()
        {
            for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "src", "Assets", "Resources");
                if (Directory.Exists(candidate)) return candidate;
            }
            return null;
        }

        /// <summary>The asset named after the file at path (any extension), or null where there is none.</summary>
        public static Object Load(string path)
        {
            Object asset;
            if (loaded.TryGetValue(path, out asset)) return asset;
            string dir = Path.Combine(root, Path.GetDirectoryName(path));
            string[] files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (files.Length == 0) return null;
            string name = Path.GetFileName(path);
            switch (Path.GetExtension(files[0]).ToLowerInvariant())
            {
                case ".png": asset = new Texture2D(name); break;
                case ".wav": asset = new AudioClip(name, WavLength(files[0])); break;
                // In this stub any file that is neither .png nor .wav loads as a Font, whatever it
                // holds; Unity loads each asset as the type it was imported as.
                default: asset = new Font { name = name }; break;
            }
            loaded[path] = asset;
            return asset;
        }

        public static Object Load(string path, Type type)
        {
            Object asset = Load(path);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static float WavLength(string file)
        {
            byte[] header = new byte[44];
            using (FileStream s = File.OpenRead(file)) s.ReadExactly(header, 0, 44);
            return (float)(new FileInfo(file).Length - 44) / BitConverter.ToInt32(header, 28);
        }

        /// <summary>
        /// Does nothing in this stub, and loaded keeps every asset; Unity frees assets nothing
        /// references.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        /// <summary>The file the preferences are kept in; the host or a test may point it elsewhere.</summary>
        public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bowling", "playerprefs.txt");

        static Dictionary<string, string> Read()
        {
            Dictionary<string, string> prefs = new Dictionary<string, string>();
            if (File.Exists(path))
                foreach (string line in File.ReadAllLines(path))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0) prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
                }
            return prefs;
        }

        static void Write(string key, string value)
        {
            // Each Set rereads and rewrites the whole file at once in this stub; Unity keeps
            // changes in memory until PlayerPrefs.Save or quit.
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> p in prefs) lines.Add(p.Key + "\t" + p.Value);
            File.WriteAllLines(path, lines);
        }

        static string Get(string key)
        {
            string value;
            return Read().TryGetValue(key, out value) ? value : null;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v = Get(key);
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }
        public static void SetInt(string key, int value) { Write(key, value.ToString(CultureInfo.InvariantCulture)); }

        public static float GetFloat(string key, float defaultValue)
        {
            string v = Get(key);
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }
        public static void SetFloat(string key, float value) { Write(key, value.ToString("R", CultureInfo.InvariantCulture)); }
    }
}
