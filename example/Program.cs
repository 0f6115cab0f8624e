/*
 * Drives the scene from a script on standard input: after Scene.Build, Run picks an action by each
 * line's first word. It can call a public method, send pointer events, set or print a component
 * field through reflection, sign in, or advance the player loop. Components are found by class
 * name, and a field path may end in [i] or [i,j]. A failing line is reported and reading goes on
 * until input ends.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene, then turns each line of standard input into a tap, an Inspector
/// value, a wait or a print (see README.md).
/// </summary>
public static class Program
{
    private const BindingFlags AnyField = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

    private static Scene scene;

    public static void Main()
    {
        // Makes float.Parse, Convert.ChangeType and the numbers that print writes use a dot for
        // decimals, whatever the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        scene = Scene.Build();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // MethodInfo.Invoke in Tap wraps what the called method throws in a
                // TargetInvocationException; unwrapping reports the game's own exception instead.
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine(line + ": " + cause.GetType().Name + ": " + cause.Message);
            }
        }
    }

    private static void Run(string[] words)
    {
        switch (words[0])
        {
            case "wait":
                // Seconds of simulated time, rounded to whole 1/60 s frames, so 'wait 0.5' runs 30
                // frames.
                PlayerLoop.Run(float.Parse(words[1]));
                break;
            case "pointer":
                // 'pointer 100 200' stores (100, 200, 0) for code that reads Input.mousePosition;
                // no event is sent.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0f);
                break;
            case "signin":
                // Social goes to the platform Scene.Build activated, whose sign-in answers at
                // once, so the result line prints before the next command.
                Social.localUser.Authenticate(ok => Console.WriteLine(ok ? "Signed in as " + Social.localUser.userName : "Sign-in failed"));
                break;
            case "press":
                ((IPointerDownHandler)Find(words[1])).OnPointerDown(new PointerEventData());
                break;
            case "release":
                ((IPointerUpHandler)Find(words[1])).OnPointerUp(new PointerEventData());
                break;
            case "set":
                // The rest of the line is joined with single spaces, so a value may hold spaces,
                // but runs of them collapse to one.
                Set(words[1], string.Join(" ", words.Skip(2)));
                break;
            case "print":
                Console.WriteLine(words[1] + " = " + Show(Field(words[1], out MonoBehaviour owner, out int[] index).GetValue(owner), index));
                break;
            default:
                Tap(words[0]);
                break;
        }
    }

    // A button's On Click: a public method with no arguments.
    private static void Tap(string name)
    {
        string[] parts = name.Split('.');
        MonoBehaviour component = Find(parts[0]);
        // Exactly one dot is needed, and GetMethod with Type.EmptyTypes finds only a public method
        // without parameters; anything else ends in the exception below.
        MethodInfo method = parts.Length == 2 ? component.GetType().GetMethod(parts[1], Type.EmptyTypes) : null;
        if (method == null)
        {
            throw new ArgumentException("no public method " + name + "() to tap");
        }
        method.Invoke(component, null);
    }

    private static MonoBehaviour Find(string name)
    {
        if (!scene.components.TryGetValue(name, out MonoBehaviour component))
        {
            throw new ArgumentException("no component " + name + " in the scene");
        }
        return component;
    }

    // Component.field, Component.field[i] or Component.field[i,j].
    private static FieldInfo Field(string name, out MonoBehaviour owner, out int[] index)
    {
        string[] parts = name.Split('.', 2);
        owner = Find(parts[0]);
        // For 'Planets.planetResource[1,2]' the ']' is trimmed and the split gives planetResource
        // and '1,2'; with no bracket the index stays null, and a name with no dot leaves an empty
        // field name that matches nothing.
        string[] fieldAndIndex = (parts.Length == 2 ? parts[1] : "").TrimEnd(']').Split('[');
        index = fieldAndIndex.Length == 2 ? fieldAndIndex[1].Split(',').Select(int.Parse).ToArray() : null;
        FieldInfo field = owner.GetType().GetField(fieldAndIndex[0], AnyField);
        if (field == null)
        {
            throw new ArgumentException("no field " + fieldAndIndex[0] + " on " + parts[0]);
        }
        return field;
    }

    private static void Set(string name, string text)
    {
        FieldInfo field = Field(name, out MonoBehaviour owner, out int[] index);
        if (field.DeclaringType == typeof(Homebase) && field.Name == "disableAdsUnlockedBool")
        {
            throw new ArgumentException("the ad-free purchase is not in this project, and the start does not grant it");
        }
        Type type = index == null ? field.FieldType : field.FieldType.GetElementType();
        // A GameObject cannot be made from text, so 'true' or 'false' sets the existing object's
        // active state instead.
        if (type == typeof(GameObject))
        {
            ((GameObject)Element(field.GetValue(owner), index)).SetActive(bool.Parse(text));
            return;
        }
        // Text that does not parse as the target type, or a type Convert cannot build from a
        // string, throws here before anything changes.
        object value = Convert.ChangeType(text, type);
        if (index == null)
        {
            field.SetValue(owner, value);
        }
        else
        {
            ((Array)field.GetValue(owner)).SetValue(value, index);
        }
    }

    private static object Element(object value, int[] index)
    {
        return index == null ? value : ((Array)value).GetValue(index);
    }

    private static string Show(object value, int[] index)
    {
        value = Element(value, index);
        // Cases are tried in order: the UI types must precede UnityEngine.Object, which prints any
        // object by name, and the rank-2 case must precede plain Array, which would flatten the
        // table.
        switch (value)
        {
            case null:
                return "null";
            case string text:
                return text;
            case GameObject gameObject:
                return gameObject.activeSelf ? "active" : "inactive";
            case Text text:
                return text.text;
            case Button button:
                return "interactable " + button.interactable;
            case Image image:
                return "sprite " + Show(image.sprite, null) + ", alpha " + image.canvasRenderer.GetAlpha() + ", colour " + image.color;
            case Slider slider:
                return slider.value.ToString();
            case RectTransform rect:
                return "position " + rect.position + ", angles " + rect.localRotation.eulerAngles;
            case UnityEngine.Object named:
                return named.name;
            // Rows print in turn, e.g. [[0, 0], [0, 0]] for a 2 by 2 int table.
            case Array array when array.Rank == 2:
                return "[" + string.Join(", ", Enumerable.Range(0, array.GetLength(0)).Select(i => "[" + string.Join(", ", Enumerable.Range(0, array.GetLength(1)).Select(j => Show(array.GetValue(i, j), null))) + "]")) + "]";
            case Array array:
                return "[" + string.Join(", ", array.Cast<object>().Select(item => Show(item, null))) + "]";
            default:
                return value.ToString();
        }
    }
}
