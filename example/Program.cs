// The start: does the engine host's part. It registers the scenes, loads the menu, and runs frames
// of Engine.step seconds of game time while it reads the input script (a file, or standard input):
// a line `SECONDS KEY...` holds those keys for that long, `show` prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("menu");
Engine.Run(0);
TextReader script = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
for (string line; (line = script.ReadLine()) != null;)
{
    var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    if (words[0] == "show")
    {
        Console.WriteLine(Engine.Screen());
        continue;
    }
    var keys = words.Skip(1).Select(word => Enum.TryParse(word, out KeyCode key) && Enum.IsDefined(key) ? key : KeyCode.None).ToArray();
    if (!float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || keys.Contains(KeyCode.None))
        Console.Error.WriteLine("cannot read: " + line);
    else
        Engine.Run(seconds, keys);
}
Console.WriteLine(Engine.Screen());
