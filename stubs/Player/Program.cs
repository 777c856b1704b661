// Stands in for the Unity player: loads a scene, runs the frame loop and reads one command a line.
//   press <Method> [args]                 calls that public method of a component in the scene, as a button wired
//   press <ObjectPath>/<Method> [args]    in the inspector does (the path picks the object; `texts` shows paths)
//   press <TogglePath>/<Handler> true|false   sets that toggle, then calls its handler with the value
//   (a handler BtnXClicked/ButtonXClicked whose button field btnX is hidden or disabled is not called)
//   frames <N>   texts   scene   quit
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    const string FirstScene = "MainMenuScene";

    static int Main(string[] args)
    {
        // The scene classes live in the game's assembly, which nothing has loaded yet.
        Assembly.Load("XQuestARPG1");
        SceneManager.LoadScene(args.Length > 0 ? args[0] : FirstScene);
        FrameLoop.Run(2);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            switch (words[0])
            {
                case "quit": return 0;
                case "frames": FrameLoop.Run(words.Length > 1 ? int.Parse(words[1]) : 1); break;
                case "scene": Console.WriteLine(SceneManager.GetActiveScene().name); break;
                case "texts":
                    foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
                        Console.WriteLine(PathOf(t.transform) + ": " + t.text);
                    break;
                case "press":
                    if (words.Length > 1) Press(words[1], words.Skip(2).ToArray());
                    FrameLoop.Step();
                    break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        return 0;
    }

    // Siblings of one name (clones of a prefab) are told apart by their order: Name, Name[1], Name[2]...
    static string PathOf(Transform t)
    {
        if (t.parent == null) return t.name;
        int same = 0;
        for (int i = 0; i < t.parent.childCount && t.parent.GetChild(i) != t; i++)
            if (t.parent.GetChild(i).name == t.name) same++;
        return PathOf(t.parent) + "/" + t.name + (same > 0 ? "[" + same + "]" : "");
    }

    static void Press(string target, string[] args)
    {
        int slash = target.LastIndexOf('/');
        string path = slash < 0 ? null : target.Substring(0, slash), name = target.Substring(slash + 1);
        // A toggle wired in the inspector: the path names the toggle, a click sets it, then its handler runs.
        Toggle toggle = path == null || args.Length != 1 ? null
            : UnityEngine.Object.FindObjectsOfType<Toggle>().FirstOrDefault(t => PathOf(t.transform).EndsWith(path));
        if (toggle != null)
        {
            toggle.isOn = bool.Parse(args[0]);
            path = null;
        }
        string hidden = null;
        foreach (MonoBehaviour mb in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (path != null && !PathOf(mb.transform).EndsWith(path)) continue;
            MethodInfo method = mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null) continue;
            Button button = ButtonOf(mb, name);
            if (button != null && !(button.gameObject.activeInHierarchy && button.enabled))
            {
                hidden = PathOf(button.transform);
                continue;
            }
            object[] values = method.GetParameters()
                .Select((p, i) => p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i]) : Convert.ChangeType(args[i], p.ParameterType))
                .ToArray();
            try { method.Invoke(mb, values); }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return;
        }
        Console.WriteLine(hidden != null ? "button hidden: " + hidden : "nothing to press: " + target);
    }

    // The handler BtnXClicked or ButtonXClicked belongs to the component's Button field btnX, if it has one:
    // Unity cannot click a button that is not active in the hierarchy, nor one whose component is disabled.
    static Button ButtonOf(MonoBehaviour mb, string handler)
    {
        Match m = Regex.Match(handler, "^(?:Btn|Button)(.+)Clicked$");
        if (!m.Success) return null;
        FieldInfo field = mb.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
            .FirstOrDefault(f => typeof(Button).IsAssignableFrom(f.FieldType)
                && string.Equals(f.Name, "btn" + m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
        return field?.GetValue(mb) as Button;
    }
}
