// Stand-in for the Unity player's executable: registers the scene and prefab stand-ins, loads the
// first scene (Main, or Title / Game for the StandAlone starts) and turns typed lines into input.
using System;

namespace DRADEVO.Player
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var player = new Player();
            player.Start(args.Length > 0 ? args[0] : "Main");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    break;
                }
                var output = player.Execute(line);
                if (output.Length > 0)
                {
                    Console.Write(output);
                }
            }
        }
    }
}
