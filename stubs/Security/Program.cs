// Stand-in for the game's security program, which starts the game; neither is in this source.
// Writes the session key it was started with to Key.txt beside it.
using System;
using System.IO;

namespace Security
{
    internal class Program
    {
        private static void Main(string[] Args)
        {
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Key.txt"), Args[0]);
        }
    }
}
