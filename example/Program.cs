// Console host: plays the engine's part for the scripts of src/. It reads commands from standard
// input, one a line, puts components on objects, runs frames with the player's input and prints
// what comes out (README lists the commands).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

// Reads commands until standard input ends; Run handles each line on its own.
new Host().Run(Console.In);

public class Host
{
    /// <summary>
    /// Object made by the latest "new" command. The "pos", "add", "hit" and "show" commands act on
    /// it. Before any "new" it is null, so those commands throw, and Run prints the error.
    /// </summary>
    private GameObject current;

    /// <summary>
    /// Component returned by the latest "add". The "set" and "show &lt;field&gt;" commands read and
    /// write its fields.
    /// </summary>
    private Component last;

    /// <summary>
    /// A failing command prints the trimmed line with the exception message, and the loop carries
    /// on. A bad or short line therefore never ends the script.
    /// </summary>
    public void Run(TextReader input)
    {
        for (string line; (line = input.ReadLine()) != null;)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine($"{line.Trim()}: {e.Message}");
            }
        }
    }

    /// <summary>
    /// Splitting drops empty entries, so runs of spaces are harmless. A command with too few words
    /// throws IndexOutOfRangeException, which reaches the caller.
    /// </summary>
    public void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith('#')) return;
        switch (words[0])
        {
            case "screen":
                Screen.width = int.Parse(words[1]);
                Screen.height = int.Parse(words[2]);
                break;
            case "new":
                // With no second word the tag is "Untagged"; "new Santa Player" tags the object
                // Player.
                current = new GameObject(words[1]) { tag = words.Length > 2 ? words[2] : "Untagged" };
                break;
            case "add":
                // The scripts' assembly is searched first, then UnityEngine's with the namespace
                // prefixed, so a script shadows an engine type of the same short name.
                var type = typeof(MenuNav).Assembly.GetType(words[1]) ?? typeof(GameObject).Assembly.GetType("UnityEngine." + words[1]);
                if (type == null || !type.IsSubclassOf(typeof(Component))) Console.WriteLine("unknown type " + words[1]);
                else last = current.AddComponent(type);
                break;
            case "set":
                // GetField finds only public fields, not properties. With no "add" yet, last is
                // null, and the command reports an unknown field.
                var field = last?.GetType().GetField(words[1]);
                // The value is every word after the field name, joined by single spaces, so object
                // names with spaces still match.
                string rest = string.Join(" ", words.Skip(2));
                if (field == null) Console.WriteLine("unknown field " + words[1]);
                else if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(Transform))
                {
                    var found = GameObject.Find(rest);
                    if (found == null) Console.WriteLine("unknown object " + rest);
                    else field.SetValue(last, field.FieldType == typeof(Transform) ? found.transform : found);
                }
                else field.SetValue(last, Convert.ChangeType(rest, field.FieldType, CultureInfo.InvariantCulture));
                break;
            case "pos":
                current.transform.position = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));
                break;
            case "key":
                Input.HoldKey(words[1]);
                break;
            case "touch":
                Input.AddTouch(Number(words[1]), Number(words[2]));
                break;
            case "click":
                Input.SetClick(Number(words[1]), Number(words[2]));
                break;
            case "hit":
                // The other object takes its name and tag from the word and sits at current's
                // position, so "hit Gift" is a collider tagged Gift.
                var other = new GameObject(words[1]) { tag = words[1] };
                other.transform.position = current.transform.position;
                var collision = new Collision
                {
                    collider = other.AddComponent<Collider>(),
                    contacts = new[] { new ContactPoint { point = other.transform.position, normal = Vector3.up } },
                };
                // Both messages carry the same collision, sent Enter first and then Stay.
                current.SendMessage("OnCollisionEnter", collision);
                current.SendMessage("OnCollisionStay", collision);
                break;
            case "frame":
                // With no count one frame runs; a count of zero or less runs none.
                for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0; n--) Engine.Frame();
                // Input is released only after the whole batch, so a held key, touch or click
                // lasts through every frame of "frame N".
                Input.Release();
                break;
            case "gui":
                foreach (var item in Engine.Drawn) Console.WriteLine(item);
                break;
            case "show":
                Show(words.Length > 1 ? words[1] : null);
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    private void Show(string name)
    {
        // UnityEngine objects print their name, and other values print through the invariant
        // culture.
        if (name != null)
        {
            var field = last?.GetType().GetField(name);
            if (field == null) Console.WriteLine("unknown field " + name);
            else
            {
                var value = field.GetValue(last);
                Console.WriteLine($"{name} = {(value is UnityEngine.Object o ? o.name : Convert.ToString(value, CultureInfo.InvariantCulture))}");
            }
            return;
        }
        Console.WriteLine("position " + current.transform.position);
        Console.WriteLine("rotation " + current.transform.rotation);
        Console.WriteLine("scale " + current.transform.localScale);
        // Velocity is printed only when the object has a Rigidbody.
        var body = current.GetComponent<Rigidbody>();
        if (body != null) Console.WriteLine("velocity " + body.velocity);
    }

    private static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
}
