// Starts the game in the terminal: registers the builders of its two scenes, loads the Title scene
// and plays commands typed one a line until Application.Quit or the end of the input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Title");
        ConsolePlayer player = new ConsolePlayer();
        foreach (string line in player.Begin()) Console.WriteLine(line);
        string command;
        while (!Application.quitRequested && (command = Console.ReadLine()) != null)
            foreach (string line in player.Run(command)) Console.WriteLine(line);
        Application.Quit();
    }
}
