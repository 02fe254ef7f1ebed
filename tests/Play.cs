using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClawfulFuture.Tests
{
    /// <summary>
    /// One Game1 for the whole run (a second game in one process crashes in SDL and GLX), run
    /// as Program runs it on a thread of its own, in step with the test: the game waits while the
    /// test looks at it, and the test waits while the game plays the frames it asked for.
    /// xdotool sends real keys and clicks to the window (Xvfb).
    /// </summary>
    class Play : DrawableGameComponent
    {
        public class Ended : Exception { }

        private static Play _play;
        public readonly Game1 Game1;
        private Color[] _frame;
        private readonly SemaphoreSlim _toTest = new SemaphoreSlim(0), _toGame = new SemaphoreSlim(0);
        private int _frames;
        private bool _exited, _capture;

        private Play(Game1 game) : base(game)
        {
            Game1 = game;
        }

        /// <summary>Runs the test on the Menu, with a level that has not been played.</summary>
        public static void Run(Action<Play> test)
        {
            if (_play == null)
            {
                new Thread(() =>
                {
                    using (var game = new Game1())
                    {
                        _play = new Play(game);
                        game.Components.Add(_play);
                        try
                        {
                            game.Run();
                        }
                        finally
                        {
                            _play._exited = true;
                            _play._toTest.Release();
                        }
                    }
                }) { IsBackground = true }.Start();
                SpinWait.SpinUntil(() => _play != null);
                _play._toTest.Wait();
            }
            // A level left running is ended as a death ends it, which rebuilds it.
            if (_play.Game1.currentState == Game1.States.Game)
            {
                _play.Get<Player>("_cat").currentHealth = 0;
                _play.Frames(1);
            }
            _play.Game1.currentState = Game1.States.Menu;
            // Keys go to the focused window, which a game run in another process may have taken.
            Xdo($"search --all --onlyvisible --pid {Environment.ProcessId} --name . windowfocus %1");
            test(_play);
        }

        /// <summary>
        /// The time that drawing or the test took is not made up by extra updates: each frame
        /// reads input, updates once and draws.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Game.ResetElapsedTime();
        }

        /// <summary>Hands over to the test once the frames it asked for are drawn.</summary>
        public override void Draw(GameTime gameTime)
        {
            if (_capture)
            {
                _frame = new Color[Game1.screenWidth * Game1.screenHeight];
                GraphicsDevice.GetBackBufferData(_frame);
                _capture = false;
            }
            if (_frames-- <= 0)
            {
                _toTest.Release();
                _toGame.Wait();
            }
        }

        /// <summary>Lets the game draw this many frames; throws Ended once the game has ended.</summary>
        public void Frames(int count)
        {
            if (!_exited)
            {
                _frames = count - 1;
                _toGame.Release();
                _toTest.Wait();
            }
            if (_exited)
            {
                throw new Ended();
            }
        }

        /// <summary>The next frame drawn, as pixels.</summary>
        public Color[] Capture()
        {
            _capture = true;
            Frames(1);
            return _frame;
        }

        public T Get<T>(string field) => (T)typeof(Game1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Game1);

        public void Hold(string key, int frames)
        {
            Xdo("keydown " + key);
            try
            {
                Frames(frames);
            }
            finally
            {
                Xdo("keyup " + key);
                Frames(2);
            }
        }

        /// <summary>Clicks at a point of the game's screen.</summary>
        public void Click(int x, int y)
        {
            Xdo($"mousemove {Game1.Window.ClientBounds.X + x} {Game1.Window.ClientBounds.Y + y}");
            Frames(2);
            Xdo("mousedown 1");
            try
            {
                Frames(3);
            }
            finally
            {
                Xdo("mouseup 1");
            }
            Frames(2);
        }

        /// <summary>From the Menu through Controls into the level.</summary>
        public Player StartLevel()
        {
            Click(480, 200);
            Click(480, 470);
            Assert.Equal(Game1.States.Game, Game1.currentState);
            return Get<Player>("_cat");
        }

        public static void Xdo(string arguments)
        {
            using (var xdotool = Process.Start("xdotool", arguments))
            {
                if (!xdotool.WaitForExit(10000))
                {
                    xdotool.Kill();
                }
            }
        }
    }
}
