using System;
using System.IO;

namespace Host
{
    /// <summary>
    /// The start: makes the scene's root object with Inlet, then plays the player's input read from
    /// standard input, one command per line, until end of input, and prints the screen at the end.
    /// The save folder is $GAME_DATA_DIR, else ./save in the working directory.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string dataDir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
            if (string.IsNullOrEmpty(dataDir))
            {
                dataDir = Path.Combine(Directory.GetCurrentDirectory(), "save");
            }
            Session session = new Session();
            session.Start(dataDir);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.Write(session.Execute(line));
            }
            Console.Write(session.Screen());
        }
    }
}
