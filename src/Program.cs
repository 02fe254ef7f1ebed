using System;

namespace ClawfulFuture
{
    /// <summary>
    /// The main class.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Disposing the game on exit releases its graphics and content resources.
            using (var game = new Game1())
                game.Run();
        }
    }
}
