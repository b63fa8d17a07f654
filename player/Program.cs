// The start of the game. It does the engine's part: registers the scenes (Scenes.cs), loads
// GameScene and takes typed commands until the input ends or the game quits. A click or a key
// is followed by one more frame, so that a scene it loads has started when it is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load("GameScene");
Engine.Frame();
var shown = new List<GameObject>();
string line;
while (!Engine.QuitCalled && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    var command = string.Join(" ", words);
    if (command == "show")
    {
        shown = Engine.Objects.ToList();
        for (var i = 0; i < shown.Count; i++) Console.WriteLine((i + 1) + ". " + Describe(shown[i]));
    }
    else if (command == "click")
    {
        Engine.Click(null);
        Engine.Frame();
    }
    else if (words.Length == 2 && words[0] == "click")
    {
        var target = int.TryParse(words[1], out var number)
            ? shown.ElementAtOrDefault(number - 1)
            : Engine.Objects.FirstOrDefault(o => o.name == words[1]);
        if (target == null || !Engine.Objects.Contains(target))
        {
            Console.WriteLine("no such object: " + words[1]);
            continue;
        }
        Engine.Click(target);
        Engine.Frame();
    }
    else if (command == "key escape")
    {
        Engine.Key(KeyCode.Escape);
        Engine.Frame();
    }
    else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) && seconds >= 0)
    {
        Engine.Run(seconds);
    }
    else
    {
        Console.WriteLine("unknown command: " + line + " (show, click N|NAME, click, key escape, wait SECONDS)");
    }
}

// Name, position, and what the object shows.
static string Describe(GameObject o)
{
    var parts = new List<string> { o.name, o.transform.position.ToString() };
    var texture = o.GetComponent<Renderer>()?.material.mainTexture;
    if (texture != null) parts.Add("texture " + texture.name);
    if (o.light != null) parts.Add("light " + o.light.color + " cookie " + o.light.cookie?.name);
    var animation = o.GetComponent<Animation>();
    if (animation?.playing != null) parts.Add("animation " + animation.playing + " speed " + animation[animation.playing].speed);
    if (o.transform.eulerAngles.y != 0) parts.Add("rotation " + o.transform.eulerAngles);
    return string.Join(" ", parts);
}
