/*
 * Runs one of four console modes picked by the first argument, each building the GameObjects a
 * script expects, driving it and printing what it produced. Paths lists configured values by
 * reflection. Json wraps parsed text in a JsonParse and prints every typed getter for each key.
 * Radar builds a five-point chart, draws it and prints its mesh. Loading builds the loading panel,
 * then reads stdin lines, passing each to the panel as a message, click or progress value, runs
 * one Update frame and prints the bar, tips and message box.
 */
using System;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's and the game's part around the scripts: paths, json, radar and loading modes.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        // With no argument the empty string matches no case and falls through to the usage line.
        switch (args.Length > 0 ? args[0] : string.Empty)
        {
            case "paths": Paths(); break;
            case "json": Json(args); break;
            case "radar": Radar(args); break;
            case "loading": Loading(args); break;
            default:
                Console.WriteLine("usage: paths | json '<json text>' key... | radar a b c d e | loading [x y]");
                break;
        }
    }

    static void Paths()
    {
        // Each field is read with a null target, which only a static field accepts, so nothing is
        // instantiated.
        foreach (FieldInfo field in typeof(DDConfigPath).GetFields())
        {
            Console.WriteLine("{0} = {1}", field.Name, field.GetValue(null));
        }
    }

    static void Json(string[] args)
    {
        JsonParse parse = new JsonParse();
        // args[1] must hold the whole JSON text, quoted as one argument; the keys follow from
        // index 2.
        parse.SetValue(JsonMapper.ToObject(args[1]));
        for (int i = 2; i < args.Length; i++)
        {
            string key = args[i];
            JsonData obj = (JsonData)parse.GetObjectValue(key);
            JsonParse array = parse.GetJsonParseValue(key);
            // Every getter runs on every key whatever the value's kind, so the line shows which
            // getters give defaults for it.
            Console.WriteLine("{0}: bool {1}, int {2}, long {3}, double {4}, string {5}, object {6}, array {7}",
                key, parse.GetBoolValue(key), parse.GetIntValue(key), parse.GetLongValue(key), parse.GetDoubleValue(key),
                parse.GetStringValue(key), obj == null ? "null" : obj.ToJson(), array == null ? "null" : array.Tostring());
        }
    }

    static void Radar(string[] args)
    {
        GameObject chart = new GameObject("RoleAttr5D");
        // The five children must exist before AddComponent, because AddComponent runs the
        // component's Awake at once.
        for (int i = 0; i < 5; i++)
        {
            new GameObject("point" + i).transform.SetParent(chart.transform);
        }
        RoleAttr5D radar = chart.AddComponent<RoleAttr5D>();
        radar.Draw(float.Parse(args[1]), float.Parse(args[2]), float.Parse(args[3]), float.Parse(args[4]), float.Parse(args[5]));
        // mesh holds the last rebuild, so it reflects this Draw call.
        for (int i = 0; i < radar.mesh.vertices.Count; i++)
        {
            Console.WriteLine("vertex {0}: {1}", i, radar.mesh.vertices[i]);
        }
        // Indices come in triples, one per triangle, hence the step of 3.
        for (int i = 0; i < radar.mesh.indices.Count; i += 3)
        {
            Console.WriteLine("triangle ({0}, {1}, {2})", radar.mesh.indices[i], radar.mesh.indices[i + 1], radar.mesh.indices[i + 2]);
        }
    }

    /// <summary>
    /// Reads lines "Name data" (a message to UILoading.Instance), "click Button|Start" or
    /// "m_curUpdate N", and runs one frame after each.
    /// </summary>
    static void Loading(string[] args)
    {
        // Both x and y must be given. A zero-size rect acts only as an inset, which the panel's
        // Awake reads.
        if (args.Length > 2)
        {
            Screen.safeArea = new Rect(float.Parse(args[1]), float.Parse(args[2]), 0, 0);
        }
        GameObject panel = UILoadingPrefab.Instantiate();
        panel.AddComponent<UILoading>();
        RectTransform rect = panel.GetComponent<RectTransform>();
        // A null parent here would mean Awake did not hang the panel under the UI root.
        Console.WriteLine("parent {0}, offsetMin {1}, offsetMax {2}", rect.parent.gameObject.name, rect.offsetMin, rect.offsetMax);
        Transform info = panel.transform.Find("MessageBox/Info");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting at the first space only keeps any further spaces in data, so a message can
            // take text with spaces.
            string[] parts = line.Split(new char[] { ' ' }, 2);
            string data = parts.Length > 1 ? parts[1] : string.Empty;
            if (parts[0] == "click")
            {
                // data must name a child of Info, "Button" or "Start", or Find returns null.
                info.Find(data).GetComponent<Button>().onClick.Invoke();
            }
            else if (parts[0] == "m_curUpdate")
            {
                UILoading.m_curUpdate = float.Parse(data);
            }
            else
            {
                // SendMessage invokes the named method on each component of that object; a method
                // with no parameter ignores data.
                UILoading.Instance.gameObject.SendMessage(parts[0], data);
            }
            // Destroy detaches the panel from its parent, so a null parent shows that the last
            // message closed it.
            if (rect.parent == null)
            {
                Console.WriteLine("panel destroyed");
                return;
            }
            // One frame per line lets Update-driven text, such as download counts, reflect that
            // line.
            panel.SendMessage("Update");
            string box = "hidden";
            if (info.parent.gameObject.activeSelf)
            {
                box = string.Format("\"{0}\"{1}{2}", info.Find("Text").GetComponent<Text>().text,
                    info.Find("Button").gameObject.activeSelf ? " [Button]" : "", info.Find("Start").gameObject.activeSelf ? " [Start]" : "");
            }
            Console.WriteLine("tips \"{0}\", fill {1}, handle x {2}, percent \"{3}\", box {4}",
                panel.transform.Find("progress/Tips").GetComponent<Text>().text,
                panel.transform.Find("progress/progress").GetComponent<Image>().fillAmount,
                panel.transform.Find("progress/progress/Image").localPosition.x,
                panel.transform.Find("progress/progress/Image/Text").GetComponent<Text>().text, box);
        }
    }
}
