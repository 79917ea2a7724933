using System;
using UnityEngine;

// The menu scene as Unity would run it: the coin balance is the first argument, each line of input
// is a click "<screen> <ButtonName>", and each click is followed by a one-second frame.
var scene = new Scene(args.Length > 0 ? int.Parse(args[0]) : 0);
var quit = false;
Application.quitting += () => quit = true;
Engine.Frame(1);
Console.WriteLine(scene.Show());
string line;
while (!quit && (line = Console.ReadLine()) != null)
{
    var click = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    if (click.Length == 2)
    {
        Console.WriteLine("> " + line);
        scene.Click(click[0], click[1]);
        Engine.Frame(1);
        Console.WriteLine(scene.Show());
    }
}
if (quit)
{
    Console.WriteLine("application quit");
}
