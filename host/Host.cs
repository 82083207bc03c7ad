// The example host: does Unity's part for the game's scripts. It reads commands, feeds input and
// events to the objects as Unity's event system does, steps frames and prints what happens. No rule
// of the game lives here.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the writer for all printed lines and the object being dragged between the drag, over and
/// drop commands.
/// </summary>
public class Host
{
    /// <summary>
    /// Seconds per stepped frame, so one second of waiting is 20 frames.
    /// </summary>
    public const float FrameTime = 0.05f;

    private readonly TextWriter output;
    /// <summary>
    /// Set by drag, used by over and drop, and cleared by drop. Before a drag it is null, and Send
    /// then skips the drag events.
    /// </summary>
    private GameObject dragged;

    public Host(TextWriter output)
    {
        this.output = output;
    }

    /// <summary>
    /// A fresh start of the game: no object, no time; the scenes registered and Intro opened.
    /// </summary>
    public void Start()
    {
        // The Logged and Failed handlers are added after the reset, so engine logs and errors
        // reach the output as "log:" and "error:" lines.
        Engine.Reset();
        Engine.Logged += m => output.WriteLine("log: " + m);
        Engine.Failed += m => output.WriteLine("error: " + m);
        Scenes.Register();
        SceneManager.LoadScene("Intro");
        // One frame runs right after Intro loads, before any command is read.
        Engine.Step(FrameTime);
    }

    public void Run(TextReader input)
    {
        string line;
        // QuitRequested is checked before each read, so a quit raised by a command ends the run
        // without reading another line.
        while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            Execute(line);
        }
        Application.Quit();
    }

    /// <summary>
    /// Runs one command line in one frame (a wait runs its frames).
    /// </summary>
    public void Execute(string line)
    {
        // Text after the first '#' is a comment; a blank or comment-only line prints nothing and
        // steps no frame.
        string text = line.Split('#')[0].Trim();
        if (text.Length == 0)
        {
            return;
        }
        output.WriteLine("> " + text);
        // Empty entries are dropped, so runs of spaces still give clean words; rest keeps the
        // inner spaces a path may hold.
        string[] words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = text.Substring(words[0].Length).Trim();
        // A wait steps round(seconds / 0.05) frames but at least one. "wait 1" gives 20 frames and
        // "wait 0.01" gives 1. Every other command, or a wait with an unreadable number, takes one
        // frame.
        int frames = words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)
            ? Math.Max(1, (int)Math.Round(seconds / FrameTime)) : 1;
        // The command acts inside the first frame's step; a wait's other frames follow with no
        // action.
        Engine.Step(FrameTime, () => Act(words, rest));
        for (int i = 1; i < frames; i++)
        {
            Engine.Step(FrameTime);
        }
    }

    /// <summary>
    /// The command's own part, run in its frame where the event system's turn is.
    /// </summary>
    private void Act(string[] words, string rest)
    {
        // Only argument, index and format errors are caught, such as a bad path, a missing word or
        // a bad number. These print "host: " and the message, and the frame goes on; any other
        // exception propagates.
        try
        {
            switch (words[0])
            {
                case "load":
                    SceneManager.LoadScene(rest);
                    break;
                case "click":
                    Send<IPointerClickHandler>(Find(rest), h => h.OnPointerClick(new PointerEventData()));
                    break;
                case "mousedown":
                    GameObject target = Find(rest);
                    // Each enabled behaviour of an object that is active in the hierarchy gets
                    // OnMouseDown, called by name through Engine.Call.
                    foreach (MonoBehaviour mb in target.GetComponents<MonoBehaviour>().Where(mb => mb.enabled && target.activeInHierarchy))
                    {
                        Engine.Call(mb, "OnMouseDown");
                    }
                    break;
                case "drag":
                    dragged = Find(rest);
                    // The mouse is held at the object's position, then one begin-drag and one drag
                    // event follow.
                    Input.SetMouse(dragged.transform.position, true);
                    Send<IBeginDragHandler>(dragged, h => h.OnBeginDrag(new PointerEventData()));
                    Send<IDragHandler>(dragged, h => h.OnDrag(new PointerEventData()));
                    break;
                case "over":
                    GameObject over = Find(rest);
                    Input.SetMouse(over.transform.position, true);
                    // The drag goes on for the held object while the object below it gets a
                    // pointer enter.
                    Send<IDragHandler>(dragged, h => h.OnDrag(new PointerEventData()));
                    Send<IPointerEnterHandler>(over, h => h.OnPointerEnter(new PointerEventData()));
                    break;
                case "drop":
                    // "drop" with no path only ends the drag. With a path, the target's OnDrop
                    // comes first and the dragged object's OnEndDrag second; then the mouse is
                    // released where it is.
                    if (rest.Length > 0)
                    {
                        Send<IDropHandler>(Find(rest), h => h.OnDrop(new PointerEventData()));
                    }
                    Send<IEndDragHandler>(dragged, h => h.OnEndDrag(new PointerEventData()));
                    Input.SetMouse(Input.mousePosition, false);
                    dragged = null;
                    break;
                case "mouse":
                    // "mouse X Y" moves the mouse with the button up; a fourth word "held" keeps
                    // it down.
                    Input.SetMouse(new Vector3(Number(words[1]), Number(words[2])), words.Length > 3 && words[3] == "held");
                    break;
                case "key":
                    // The key name must be a KeyCode member name, or Enum.Parse throws an
                    // ArgumentException.
                    Input.ReleaseKey(Enum.Parse<KeyCode>(rest));
                    break;
                case "send":
                    // The path may hold spaces: it ends before the first Component.Method word.
                    int m = Array.FindIndex(words, 2, w => Regex.IsMatch(w, @"^\w+\.\w+$"));
                    SendMethod(Find(string.Join(" ", words.Skip(1).Take(m - 1))), words[m],
                        words.Length > m + 1 ? string.Join(" ", words.Skip(m + 1)) : null);
                    break;
                case "wait":
                    break;
                case "show":
                    // Prints the object's subtree from depth 0.
                    Show(Find(rest).transform, 0);
                    break;
                case "scene":
                    output.WriteLine(SceneManager.GetActiveScene().name);
                    break;
                case "prefs":
                    foreach (var kv in PlayerPrefs.All)
                    {
                        output.WriteLine(kv.Key + " = " + kv.Value);
                    }
                    break;
                default:
                    // Caught below like every other argument error, so an unknown word prints a
                    // host line.
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is IndexOutOfRangeException || e is FormatException)
        {
            output.WriteLine("host: " + e.Message);
        }
    }

    private static float Number(string word)
    {
        // Invariant culture, so "1.5" always reads with a dot.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Finds an object by a path from a root object, active or not.
    /// </summary>
    public static GameObject Find(string path)
    {
        // Splits only at the first '/': "Canvas/PopUps/PopUpDialog" gives root "Canvas" and child
        // path "PopUps/PopUpDialog". Roots of the same name are tried in turn, and the first that
        // holds the path wins.
        string[] parts = path.Split('/', 2);
        foreach (GameObject root in Engine.Roots.Where(r => r.name == parts[0]))
        {
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
            if (t != null)
            {
                return t.gameObject;
            }
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>
    /// An event goes to the active, enabled behaviours of the object that handle it.
    /// </summary>
    private static void Send<T>(GameObject go, Action<T> action)
    {
        // A null or inactive object gets no event at all.
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        // The handlers are listed before any runs, so a handler that adds or removes components
        // does not disturb the loop. Each call runs through Engine.Run.
        foreach (T handler in go.GetComponents<T>().Where(h => ((Behaviour)(object)h).enabled).ToList())
        {
            Engine.Run(() => action(handler));
        }
    }

    /// <summary>
    /// Calls a public method as a button's or an animation's event does, with one argument at most.
    /// </summary>
    private static void SendMethod(GameObject go, string componentMethod, string argument)
    {
        string[] names = componentMethod.Split('.');
        // The component is matched by its short type name; the method is matched by name and by
        // one parameter when an argument is given, none otherwise.
        Component component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == names[0])
            ?? throw new ArgumentException("no " + names[0] + " on " + go.name);
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
            .FirstOrDefault(m => m.Name == names[1] && m.GetParameters().Length == (argument == null ? 0 : 1))
            ?? throw new ArgumentException("no method " + componentMethod);
        // The argument text is converted to the parameter's type in the invariant culture, e.g.
        // "2" becomes an int 2; a call with no argument passes null.
        object[] args = argument == null ? null
            : new[] { Convert.ChangeType(argument, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        Engine.Run(() => method.Invoke(component, args));
    }

    private void Show(Transform t, int depth)
    {
        GameObject go = t.gameObject;
        // Each line is indented two spaces per depth. "[inactive]" reflects the object's own flag,
        // not its parents'.
        string line = new string(' ', depth * 2) + go.name + (go.activeSelf ? "" : " [inactive]")
            + " pos=" + t.position;
        Image image = go.GetComponent<Image>();
        SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
        // An Image's sprite takes precedence over a SpriteRenderer's.
        Sprite sprite = image != null ? image.sprite : sr?.sprite;
        if (sprite != null)
        {
            line += " sprite=" + sprite.name;
        }
        Graphic graphic = go.GetComponent<Graphic>();
        float? alpha = graphic != null ? graphic.color.a : sr?.color.a;
        // Alpha is printed only when it is not 1, with at most two decimals: 0.5 prints "0.5" and
        // 0.333 prints "0.33".
        if (alpha.HasValue && alpha.Value != 1f)
        {
            line += " alpha=" + alpha.Value.ToString("0.##", CultureInfo.InvariantCulture);
        }
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            line += " text=\"" + text.text + "\"";
        }
        Animator animator = go.GetComponent<Animator>();
        // An Animator is printed only when it has a state, a trigger or a bool set.
        if (animator != null && (animator.state != "" || animator.triggers.Count > 0 || animator.bools.Count > 0))
        {
            line += " anim=" + animator.state + " triggers=[" + string.Join(",", animator.triggers) + "]"
                + string.Concat(animator.bools.Select(b => " " + b.Key + "=" + b.Value));
        }
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null)
        {
            // Prints the AudioSource's plays count, plus "muted" when it is muted.
            line += " plays=" + audio.plays + (audio.mute ? " muted" : "");
        }
        output.WriteLine(line);
        // Children are printed after their parent at the next depth, inactive ones included.
        foreach (Transform child in t)
        {
            Show(child, depth + 1);
        }
    }
}
