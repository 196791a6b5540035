// The start: builds the first scene, prints the game's log and plays typed commands until quit or
// the end of the input. PlayerPrefs are kept in the file named by the first argument, by default
// playerprefs.txt in the folder it is started from.
using System;
using UnityEngine;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            PlayerPrefs.UseFile(args.Length > 0 ? args[0] : "playerprefs.txt");
            Game.Boot();
            var commands = new Commands();
            Console.Write(commands.Execute("help"));
            string line;
            while (!commands.Quit && (line = Console.ReadLine()) != null)
                Console.Write(commands.Execute(line));
            PlayerPrefs.Save();
        }
    }
}
