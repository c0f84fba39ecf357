// Starts the game's scripts with the example playing the engine: one command a line from standard
// input (see README.md); at the end of the input PlayerPrefs are saved, as on a normal quit.
using System;
using UnityEngine;

Host host = new Host("playerprefs.txt");
string line;
while ((line = Console.ReadLine()) != null)
{
    foreach (string shown in host.run(line)) Console.WriteLine(shown);
}
PlayerPrefs.Save();
