// Stands in for the Unity engine: Resources and TextAsset, read from the placeholder files in src/Assets/Resources
// (text files; prefabs as indented "Name [#Tag] [!inactive] : Component ..." lines; sprites and audio clips as lists of names).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    /// <summary>
    /// Only text is kept, while Unity's TextAsset also offers bytes.
    /// </summary>
    public class TextAsset : Object
    {
        internal TextAsset(string name, string text) { this.name = name; this.text = text; }
        public string text { get; }
    }

    public static class Resources
    {
        static string root;
        static readonly Dictionary<string, Object[]> lists = new Dictionary<string, Object[]>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static Dictionary<string, Type> componentTypes;

        // src/Assets/Resources, found above the program's folder (or else the working directory) unless set
        internal static string Root
        {
            get {
                foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                    for (DirectoryInfo d = new DirectoryInfo(start); d != null && root == null; d = d.Parent)
                        if (Directory.Exists(Path.Combine(d.FullName, "src", "Assets", "Resources")))
                            root = Path.Combine(d.FullName, "src", "Assets", "Resources");
                // So every Load throws when the folder is missing, whereas Unity's Resources.Load
                // returns null for an asset it cannot find.
                if (root == null) throw new DirectoryNotFoundException("src/Assets/Resources not found above " + AppContext.BaseDirectory);
                return root;
            }
            set { root = value; }
        }

        internal static void Clear()
        {
            lists.Clear();
            prefabs.Clear();
        }

        static string Full(string path) { return Path.Combine(Root, path.TrimEnd('/')); }

        // a TextAsset (<path>.csv / .txt) or a prefab template (<path>.prefab); null if none
        public static Object Load(string path)
        {
            string f = Full(path);
            foreach (string ext in new[] { ".csv", ".txt" })
                if (File.Exists(f + ext)) return new TextAsset(Path.GetFileName(f), File.ReadAllText(f + ext));
            if (File.Exists(f + ".prefab")) {
                GameObject template;
                if (!prefabs.TryGetValue(f, out template)) {
                    template = ParsePrefab(f + ".prefab");
                    prefabs[f] = template;
                }
                return template;
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            string list = ListFile(Full(path), typeof(T));
            if (list != null) return File.Exists(list) ? ReadList(list).OfType<T>().FirstOrDefault() : null;
            return Load(path) as T;
        }

        // the named assets of <path>.sprites / .clips, or of every such file below the folder <path>; never null
        public static T[] LoadAll<T>(string path) where T : Object
        {
            string f = Full(path);
            string list = ListFile(f, typeof(T));
            // Any type but Sprite and AudioClip gives an empty array here, unlike Unity, which
            // loads every asset of that type under the path.
            if (list == null) return new T[0];
            if (File.Exists(list)) return ReadList(list).OfType<T>().ToArray();
            if (!Directory.Exists(f)) return new T[0];
            string[] files = Directory.GetFiles(f, "*" + Path.GetExtension(list), SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            return files.SelectMany(ReadList).OfType<T>().ToArray();
        }

        static string ListFile(string f, Type t)
        {
            if (t == typeof(Sprite)) return f + ".sprites";
            if (t == typeof(AudioClip)) return f + ".clips";
            return null;
        }

        // one line per name; "name_{0..57}" stands for name_0 .. name_57
        static Object[] ReadList(string file)
        {
            Object[] assets;
            if (lists.TryGetValue(file, out assets)) return assets;
            List<Object> l = new List<Object>();
            bool sprites = file.EndsWith(".sprites");
            foreach (string raw in File.ReadAllLines(file)) {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Match m = Regex.Match(line, @"^(.*)\{(\d+)\.\.(\d+)\}(.*)$");
                IEnumerable<string> names = m.Success
                    ? Enumerable.Range(int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value) - int.Parse(m.Groups[2].Value) + 1)
                        .Select(i => m.Groups[1].Value + i + m.Groups[4].Value)
                    : new[] { line };
                foreach (string n in names) l.Add(sprites ? (Object)new Sprite(n) : new AudioClip(n));
            }
            assets = l.ToArray();
            lists[file] = assets;
            return assets;
        }

        // a template outside the scene: never found, updated or awoken; Instantiate copies it
        static GameObject ParsePrefab(string file)
        {
            List<GameObject> stack = new List<GameObject>();
            GameObject top = null;
            foreach (string raw in File.ReadAllLines(file)) {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int depth = (raw.Length - raw.TrimStart(' ').Length) / 2;
                string[] sides = raw.Trim().Split(new[] { ':' }, 2);
                List<string> words = sides[0].Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
                string tag = words.FirstOrDefault(w => w.StartsWith("#"));
                bool inactive = words.Remove("!inactive");
                words.Remove(tag);
                GameObject go = new GameObject(string.Join(" ", words), false);
                if (tag != null) go.tag = tag.Substring(1);
                if (inactive) go.SetActive(false);
                if (sides.Length > 1)
                    foreach (string c in sides[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                        go.AddComponent(ComponentType(c, file));
                stack.RemoveRange(depth, stack.Count - depth);
                if (depth > 0) go.transform.SetParent(stack[depth - 1].transform, false);
                else top = go;
                stack.Add(go);
            }
            return top;
        }

        // simple type names from the game's assembly and this one
        static Type ComponentType(string name, string file)
        {
            if (componentTypes == null) {
                componentTypes = new Dictionary<string, Type>();
                List<Assembly> asms = new List<Assembly> { typeof(Resources).Assembly };
                try { asms.Add(Assembly.Load("Game")); } catch (FileNotFoundException) { }
                foreach (Assembly a in asms)
                    foreach (Type t in a.GetTypes())
                        if (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract) componentTypes[t.Name] = t;
            }
            Type type;
            if (!componentTypes.TryGetValue(name, out type)) throw new InvalidDataException(file + ": no component type " + name);
            return type;
        }
    }
}
