// The host's start: registers the scenes, loads the main menu and takes typed commands as the player's hands.
using System;
using StandIn;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.Begin("MainMenu");
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Host.Run(line)) return;
    }
}
