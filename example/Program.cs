// The start: loads the game's scene, then reads one command a line from standard input and
// prints the screen after each. See README.md for the commands.
using System;

FarmScene scene = FarmScene.Load();
Console.WriteLine(scene.Screen());
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    if (line.Trim().Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + line);
    try
    {
        scene.Do(line);
        Console.WriteLine(scene.Screen());
    }
    catch (Exception e)
    {
        Console.WriteLine(e.Message);
    }
}
