using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The scripts keep static state, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Does the engine's part for a test: an empty scene, the scripts' statics back at their first
/// values (as in a fresh start of the game), and the console captured.
/// </summary>
public abstract class SceneTest
{
    static readonly Dictionary<FieldInfo, object> firstValues = typeof(MainMenu).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsInitOnly && !f.IsLiteral && !f.FieldType.ContainsGenericParameters && !f.DeclaringType.ContainsGenericParameters)
        .ToDictionary(f => f, f => f.GetValue(null));

    protected readonly StringWriter console = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            first.Key.SetValue(null, first.Value);
        }
        Console.SetOut(console);
    }

    protected static void Prefs(int level, int environment)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Environment", environment);
    }

    /// <summary>An object that only holds data: a stopped Animator, an Animation, a BoxCollider and a MeshRenderer.</summary>
    protected static GameObject Part(string name, bool active = false)
    {
        GameObject part = new GameObject(name);
        part.AddComponent<Animator>().enabled = false;
        part.AddComponent<Animation>();
        part.AddComponent<BoxCollider>();
        part.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "plain" } };
        part.SetActive(active);
        return part;
    }

    /// <summary>
    /// A script on its own object, with every unset public field filled as a scene would set it:
    /// parts (hidden, five to an array), texts, buttons, sliders, materials and sprites.
    /// </summary>
    protected static T Script<T>(string tag = "Untagged") where T : MonoBehaviour, new()
    {
        T script = Part(typeof(T).Name, true).AddComponent<T>();
        script.gameObject.tag = tag;
        foreach (FieldInfo f in typeof(T).GetFields().Where(f => !f.IsStatic && f.GetValue(script) == null))
        {
            Type type = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            object[] values = Enumerable.Range(0, f.FieldType.IsArray ? 5 : 1).Select(i => Make(type, f.FieldType.IsArray ? f.Name + i : f.Name)).ToArray();
            if (values[0] == null) continue;
            if (!f.FieldType.IsArray)
            {
                f.SetValue(script, values[0]);
                continue;
            }
            Array array = Array.CreateInstance(type, values.Length);
            Array.Copy(values, array, values.Length);
            f.SetValue(script, array);
        }
        return script;
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(GameObject)) return Part(name);
        if (type == typeof(Material)) return new Material { name = name };
        if (type == typeof(Sprite)) return new Sprite { name = name };
        if (type == typeof(Text)) return new GameObject(name).AddComponent<Text>();
        if (type == typeof(Slider)) return new GameObject(name).AddComponent<Slider>();
        if (type != typeof(Button)) return null;
        Button button = new GameObject(name).AddComponent<Button>();
        button.image = button.gameObject.AddComponent<Image>();
        return button;
    }

    /// <summary>An object with a tag and a BoxCollider, to touch triggers and colliders.</summary>
    protected static GameObject Body(string tag)
    {
        GameObject body = new GameObject(tag);
        body.tag = tag;
        body.AddComponent<BoxCollider>();
        return body;
    }

    protected static void Enter(Component trigger, GameObject other)
    {
        trigger.gameObject.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
    }

    protected static void Hit(Component target, GameObject other)
    {
        target.gameObject.SendMessage("OnCollisionEnter", new Collision(other));
    }
}
