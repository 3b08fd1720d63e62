// The host: plays Unity's part for the game's scripts (see README). It makes what the first scene holds for the
// start, runs frames, and carries out commands from standard input, one a line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game's scripts without the Unity editor. Main starts the first scene, then feeds each
/// line of standard input to Run. Run parses a command and resolves object paths, type names and
/// members by reflection, turning text values into field, property and argument values.
/// </summary>
public static class Program
{
    /// <summary>
    /// Lets Set and Call find public and non-public instance fields, properties and methods by
    /// name.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy;

    /// <summary>
    /// The first argument, if given, is the data folder; otherwise it is searched for. The exit
    /// code is 0 whether input ends or a quit command is read.
    /// </summary>
    public static int Main(string[] args)
    {
        // Subscribed before Start, so a level loaded during the first frame is reported too.
        Engine.sceneLoaded += level => System.Console.WriteLine("level loaded: " + level);
        Start(args.Length > 0 ? args[0] : FindDataFolder());
        string line;
        while ((line = System.Console.In.ReadLine()) != null)
        {
            // Run has already called Quit when it returns false, so Main leaves without quitting
            // again.
            if (!Run(line)) return 0;
        }
        // End of input quits the engine as a "quit" command would.
        Quit();
        return 0;
    }

    // What the first scene holds for the start: MainController with its description XMLs; data/scene.txt holds
    // the scene's other objects and serialized fields, made before MainController wakes.
    public static GameObject Start(string dataFolder)
    {
        // MainController's object stays inactive until its description XMLs and the scene's other
        // objects exist, so it does not wake early; SetActive(true) below wakes it, and the
        // following Frame runs the first frame.
        var main = new GameObject("MainController");
        main.SetActive(false);
        Type type = FindType("MainController");
        if (type != null)
        {
            // Serialized fills the component's null public fields before descriptionXmls is set.
            Component controller = Serialized(main.AddComponent(type));
            string folder = Path.Combine(dataFolder, "descriptions");
            // A missing descriptions folder gives an empty array. Files are sorted by path so
            // their order does not depend on the directory listing. Each TextAsset takes the file
            // name without extension, so "a.xml" becomes "a".
            var xmls = (Directory.Exists(folder) ? Directory.GetFiles(folder, "*.xml") : new string[0]).OrderBy(f => f)
                .Select(f => new TextAsset(Path.GetFileNameWithoutExtension(f), File.ReadAllText(f))).ToArray();
            type.GetField("descriptionXmls").SetValue(controller, xmls);
        }
        string scene = Path.Combine(dataFolder, "scene.txt");
        // Each scene line goes through Run, so '#' comments and blank lines are allowed. A failing
        // line prints an error and the next line still runs.
        if (File.Exists(scene)) foreach (string line in File.ReadAllLines(scene)) Run(line);
        main.SetActive(true);
        Engine.Frame();
        return main;
    }

    /// <summary>
    /// Walks up from the program's folder to the first folder that holds Game.sln and returns its
    /// "data" subfolder. If no such folder is found, it returns "data" relative to the current
    /// directory.
    /// </summary>
    public static string FindDataFolder()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            if (File.Exists(Path.Combine(dir.FullName, "Game.sln"))) return Path.Combine(dir.FullName, "data");
        }
        return "data";
    }

    static void Quit()
    {
        Engine.Quit();
    }

    // Carries out one command line; false when the program is to end.
    public static bool Run(string line)
    {
        // '#' starts a comment anywhere on the line, so "frames 10 # wait" keeps only "frames 10
        // ".
        int hash = line.IndexOf('#');
        if (hash >= 0) line = line.Substring(0, hash);
        // A null separator splits on any whitespace; empty entries are dropped, so runs of spaces
        // count as one.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "frames":
                    // Runs up to N frames and stops early once the game asks to quit; N of 0 or
                    // less runs none.
                    for (int i = int.Parse(words[1]); i > 0 && !Engine.quitRequested; i--) Engine.Frame();
                    break;
                case "new":
                    AddComponents(MakePath(words[1]), words.Skip(2));
                    break;
                case "prefab":
                    AddComponents(Engine.CreatePrefab(words[1]), words.Skip(2));
                    break;
                case "set":
                    // The value is the remaining words joined by single spaces, so text with
                    // spaces survives, but repeated spaces collapse to one.
                    Set(words[1], words[2], string.Join(" ", words.Skip(3)));
                    break;
                case "click":
                    // An object with no OnClick receiver is not an error.
                    Find(words[1]).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    break;
                case "call":
                    Call(words[1], words[2], words.Skip(3).ToArray());
                    break;
                case "key":
                    // The key name must match a KeyCode member exactly, case included.
                    Engine.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    break;
                case "show":
                    Show(Find(words[1]));
                    break;
                case "quit":
                    Quit();
                    return false;
                default:
                    System.Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // A command with too few words throws on the missing index and lands here as an error.
            // Exceptions thrown inside reflected calls are unwrapped so the game's own message is
            // printed.
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            System.Console.WriteLine("error: " + e.Message);
        }
        // Checked after every command, failed ones included, so a quit the game asked for ends the
        // loop.
        if (Engine.quitRequested)
        {
            Quit();
            return false;
        }
        return true;
    }

    /// <summary>
    /// An unknown type name throws partway through the list; components already added stay on the
    /// object.
    /// </summary>
    static void AddComponents(GameObject gameObject, IEnumerable<string> typeNames)
    {
        foreach (string name in typeNames) Serialized(gameObject.AddComponent(RequireType(name)));
    }

    // A scene's component comes with its serialized fields filled: no null text, array or list.
    static Component Serialized(Component component)
    {
        // Only public instance fields that are null and not readonly are filled; values already
        // set are kept, and reference types other than string, arrays and List<T> stay null.
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (field.IsInitOnly || field.GetValue(component) != null) continue;
            Type type = field.FieldType;
            if (type == typeof(string)) field.SetValue(component, "");
            else if (type.IsArray) field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
            else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(component, Activator.CreateInstance(type));
        }
        return component;
    }

    /// <summary>
    /// Walks a slash-separated path, reusing what exists and creating what is missing, and returns
    /// the last object. The first name is looked up among scene roots first, then among prefabs. If
    /// it names a prefab, every missing part below it is made with CreatePrefab under its full
    /// path: for "A/B" with prefab A and no child B, CreatePrefab("A/B") is called.
    /// </summary>
    static GameObject MakePath(string path)
    {
        Transform parent = null;
        string made = null;
        bool asset = false; // a path in a prefab makes parts of that asset (registered under their path)
        foreach (string name in path.Split('/'))
        {
            // The path so far, used as the prefab registration name.
            made = made == null ? name : made + "/" + name;
            Transform child = parent == null ? Engine.Roots().Select(g => g.transform).FirstOrDefault(t => t.name == name) : parent.Find(name);
            if (child == null && parent == null && (child = Engine.Prefabs().Select(g => g.transform).FirstOrDefault(t => t.name == name)) != null) asset = true;
            if (child == null)
            {
                child = (asset ? Engine.CreatePrefab(made) : new GameObject(name)).transform;
                // For the first name, parent is null, so a newly made object is a root.
                child.parent = parent;
            }
            parent = child;
        }
        return parent.gameObject;
    }

    /// <summary>
    /// Looks up objects like MakePath but never creates any. It throws naming the whole path if any
    /// part is missing.
    /// </summary>
    static GameObject Find(string path)
    {
        string[] names = path.Split('/');
        IEnumerable<GameObject> roots = Engine.Roots().Concat(Engine.Prefabs());
        Transform found = roots.Select(g => g.transform).FirstOrDefault(t => t.name == names[0]);
        for (int i = 1; found != null && i < names.Length; i++) found = found.Find(names[i]);
        if (found == null) throw new ArgumentException("no object " + path);
        return found.gameObject;
    }

    // The game's assembly and the stand-ins' are where the scene's types come from.
    static readonly Assembly[] Assemblies = { Assembly.Load("Game"), typeof(GameObject).Assembly };

    static Type FindType(string name)
    {
        // Tries the full name in each assembly, the game's first, then falls back to the first
        // type with that simple name. So "Achievements.AchievementManager" and
        // "AchievementManager" both resolve.
        return Assemblies.Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
            ?? Assemblies.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name);
    }

    static Type RequireType(string name)
    {
        return FindType(name) ?? throw new ArgumentException("no type " + name);
    }

    static Component RequireComponent(string path, string typeName)
    {
        // GetComponent returns only the first component of that type on the object.
        Component component = Find(path).GetComponent(RequireType(typeName));
        if (component == null) throw new ArgumentException(path + " has no " + typeName);
        return component;
    }

    // A component, or the object itself for "GameObject" (SetActive…)
    static object Target(string path, string typeName)
    {
        return typeName == "GameObject" ? Find(path) : RequireComponent(path, typeName);
    }

    static void Set(string path, string member, string text)
    {
        // The type part is everything before the last dot, so "A.B.visible" targets type "A.B",
        // member "visible". A member with no dot makes Substring(0, -1) throw, which is printed as
        // an error.
        int dot = member.LastIndexOf('.');
        object component = Target(path, member.Substring(0, dot));
        string name = member.Substring(dot + 1);
        // A field of that name wins over a property.
        FieldInfo field = component.GetType().GetField(name, Members);
        if (field != null)
        {
            field.SetValue(component, Parse(text, field.FieldType));
            return;
        }
        PropertyInfo property = component.GetType().GetProperty(name, Members) ?? throw new ArgumentException("no field " + member);
        property.SetValue(component, Parse(text, property.PropertyType));
    }

    static void Call(string path, string member, string[] args)
    {
        // The type part is split off as in Set.
        int dot = member.LastIndexOf('.');
        object component = Target(path, member.Substring(0, dot));
        string name = member.Substring(dot + 1);
        // The payment answer is the payment SDK's alone (its stand-in answers unpaid): the engine never delivers it.
        if (name == "U3dPayInfoCallBack" || args.Contains("U3dPayInfoCallBack")) throw new ArgumentException("the payment answer comes only from the payment SDK");
        // Takes the first method of that name whose parameters cover the arguments, with all the
        // rest optional; among fitting overloads, the choice follows GetMethods' order.
        MethodInfo method = component.GetType().GetMethods(Members).FirstOrDefault(m => m.Name == name
            && m.GetParameters().Length >= args.Length && m.GetParameters().Skip(args.Length).All(p => p.IsOptional))
            ?? throw new ArgumentException("no method " + member);
        // Given arguments are parsed to their parameter types; omitted ones take their defaults.
        // For Foo(int a, string b = "x") and args ["3"], the values are [3, "x"].
        object[] values = method.GetParameters().Select((p, i) => i < args.Length ? Parse(args[i], p.ParameterType) : p.DefaultValue).ToArray();
        object result = method.Invoke(component, values);
        // A returned IEnumerator is run as a coroutine on the target behaviour; any other result
        // is dropped.
        if (result is IEnumerator routine && component is MonoBehaviour behaviour) behaviour.StartCoroutine(routine);
    }

    // A serialized value: number, true/false, text, @PATH (GameObject), @PATH:Type (component), a,b,c (array or
    // list), a name for an asset (a blank one).
    static object Parse(string text, Type type)
    {
        // Arrays and lists are checked first, so "a,b" is split before any element is read as text
        // or as an @ reference.
        if (type.IsArray)
        {
            // Empty text gives an empty array. Parts are trimmed and parsed one by one, so "1,
            // 2,3" as int[] gives [1, 2, 3].
            var parts = text.Length == 0 ? new string[0] : text.Split(',');
            var array = Array.CreateInstance(type.GetElementType(), parts.Length);
            for (int i = 0; i < parts.Length; i++) array.SetValue(Parse(parts[i].Trim(), type.GetElementType()), i);
            return array;
        }
        if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            return Activator.CreateInstance(type, Parse(text, type.GetGenericArguments()[0].MakeArrayType()));
        if (text.StartsWith("@"))
        {
            string[] reference = text.Substring(1).Split(':');
            GameObject target = Find(reference[0]);
            // "@A/B:Type" returns that component. Without ":Type", the result depends on the
            // target type: the object itself, its transform, or its component of the target type.
            if (reference.Length > 1) return target.GetComponent(RequireType(reference[1]));
            if (type == typeof(GameObject)) return target;
            if (type == typeof(Transform)) return target.transform;
            return target.GetComponent(type);
        }
        // Checked after @, so a Unity object type given an @ reference resolves to the scene
        // object, not a blank asset.
        if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
        {
            // An asset (clip, texture…): the art is missing, so a blank one of that name.
            var asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = text;
            return asset;
        }
        if (type == typeof(string)) return text;
        if (type == typeof(Vector3))
        {
            // Parsed with the invariant culture, so "1,2.5,0" gives (1, 2.5, 0); fewer than three
            // parts throws.
            float[] xyz = text.Split(',').Select(p => float.Parse(p, CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(xyz[0], xyz[1], xyz[2]);
        }
        // Enum names must match exactly, case included.
        if (type.IsEnum) return Enum.Parse(type, text);
        // The invariant culture keeps "1.5" a valid float whatever the machine's locale.
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Prints the object's name and whether it is active in the hierarchy, then each component's
    /// public fields. Next come its readable, non-indexed public properties of primitive, enum or
    /// string type, from the component's own class up to, but not including, MonoBehaviour,
    /// Behaviour or Component. Last come direct children, marked only by their own active flag.
    /// </summary>
    static void Show(GameObject gameObject)
    {
        System.Console.WriteLine(gameObject.name + (gameObject.activeInHierarchy ? " (active)" : " (inactive)"));
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            Type type = component.GetType();
            System.Console.WriteLine("  " + type.Name);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
                System.Console.WriteLine("    " + field.Name + " = " + Format(field.GetValue(component)));
            for (Type t = type; t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (PropertyInfo property in t.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type propertyType = property.PropertyType;
                    if (property.CanRead && property.GetIndexParameters().Length == 0 && (propertyType.IsPrimitive || propertyType.IsEnum || propertyType == typeof(string)))
                        System.Console.WriteLine("    " + property.Name + " = " + Format(property.GetValue(component)));
                }
            }
        }
        foreach (Transform child in gameObject.transform)
            System.Console.WriteLine("  child " + child.name + (child.gameObject.activeSelf ? "" : " (inactive)"));
    }

    static string Format(object value)
    {
        // Unity's == null also catches destroyed objects, so they print "null".
        if (value == null || (value is UnityEngine.Object o && o == null)) return "null";
        // Strings are handled before IEnumerable, so text prints quoted instead of as a list of
        // characters.
        if (value is string s) return "\"" + s + "\"";
        if (value is UnityEngine.Object unityObject) return unityObject.name + " (" + value.GetType().Name + ")";
        if (value is IEnumerable items) return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
        // A struct that keeps ValueType's ToString prints as its public fields: fields 1 and 2
        // give "(1, 2)".
        if (value.GetType().IsValueType && value.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType == typeof(ValueType))
            return "(" + string.Join(", ", value.GetType().GetFields().Select(f => Format(f.GetValue(value)))) + ")";
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
