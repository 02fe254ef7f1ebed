/*
 * Drives the real game through Play, which shares one Game1 running on its own thread, lets it
 * draw a requested number of frames, sends real keys and clicks through xdotool and reads Game1's
 * private fields by reflection. Each test begins on the Menu, usually enters the level with
 * StartLevel, then moves objects or sets fields directly and checks state after the frames it
 * steps. Holding a key or clicking also plays a few frames after release, so counts in asserts
 * include them. The first test instead starts a separate game process and watches it exit.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Xna.Framework;
using Xunit;

namespace ClawfulFuture.Tests
{
    public class GameTests
    {
        /// <summary>
        /// Each input is one press held for 0.3 seconds: a left click at the point the mouse is
        /// moved to, or the Escape key.
        /// </summary>
        [Theory]
        [InlineData("mousedown 1 sleep 0.3 mouseup 1")]
        [InlineData("keydown Escape sleep 0.3 keyup Escape")]
        public void TheProgramOpensOnTheMenuWhereQuitOrEscapeEndsIt(string input)
        {
            // A separate process, so closing it cannot end the Game1 that the other tests share.
            var game = Process.Start("dotnet", typeof(Game1).Assembly.Location);
            try
            {
                // Up to 20 rounds, each waiting up to a second, so input sent before the game
                // reacts is sent again; the loop stops once the process has exited.
                for (int i = 0; i < 20 && !game.HasExited; i++)
                {
                    // --sync waits until a visible window of that process exists, then focuses it
                    // and puts the pointer at 480,410 inside it.
                    Play.Xdo($"search --all --sync --onlyvisible --pid {game.Id} --name . windowfocus --sync %1 mousemove --window %1 480 410");
                    Play.Xdo(input);
                    game.WaitForExit(1000);
                }
                Assert.True(game.HasExited);
                Assert.Equal(0, game.ExitCode);
            }
            finally
            {
                // A game still open after the rounds is killed so it does not outlive the test.
                if (!game.HasExited)
                {
                    game.Kill();
                }
            }
        }

        [Fact]
        public void MenusLeadToCreditsAndBackAndThroughControlsToTheLevel()
        {
            Play.Run(p =>
            {
                // Clicks below are given in this 960 by 540 client area.
                Assert.Equal(new Point(960, 540), p.Game1.Window.ClientBounds.Size);
                p.Click(480, 315);
                Assert.Equal(Game1.States.Credits, p.Game1.currentState);
                p.Click(800, 480);
                Assert.Equal(Game1.States.Menu, p.Game1.currentState);
                p.Click(480, 200);
                Assert.Equal(Game1.States.Controls, p.Game1.currentState);
                p.Click(480, 470);
                Assert.Equal(Game1.States.Game, p.Game1.currentState);
            });
        }

        [Fact]
        public void RunningScrollsTheWorldJumpingLandsAndWheelsBlock()
        {
            Play.Run(p =>
            {
                var cat = p.StartLevel();
                var wheels = p.Get<Obstacle[]>("wheels");
                var robots = p.Get<Enemy[]>("robots");
                var portal = p.Get<Portal>("_portalToVictory");
                // Left of the start stands a wheel stack the cat cannot pass.
                p.Hold("a", 10);
                // Holding a for 10 frames plus the 2 after release leaves this wheel between x 100
                // and 110, and 10 more frames do not move it.
                float blockedAt = wheels[5].Position.X;
                Assert.InRange(blockedAt, 100, 110);
                p.Hold("a", 10);
                Assert.Equal(blockedAt, wheels[5].Position.X);

                float wheelX = wheels[0].Position.X, robotX = robots[0].Position.X, portalX = portal.Position.X;

                p.Hold("d", 20);
                // The world moves, not the cat: wheels, robots and portal all shift left by the
                // same run while the cat stays at x 200.
                float run = wheelX - wheels[0].Position.X;
                Assert.True(run > 50);
                Assert.Equal(run, robotX - robots[0].Position.X, 0.01);
                Assert.Equal(run, portalX - portal.Position.X, 0.01);
                Assert.Equal(200, cat.Position.X);

                // Holding Space does not jump again in mid-air.
                p.Hold("space", 20);
                // After 22 frames the cat is still rising, slower, and above y 400.
                Assert.InRange(cat.Speed.Y, -4f, -1f);
                Assert.True(cat.Position.Y < 400);
                // One frame at a time until vertical speed is zero, at most 120, then the cat
                // stands on the ground at y 440.
                for (int i = 0; i < 120 && cat.Speed.Y != 0; i++) p.Frames(1);
                Assert.Equal(440, cat.Position.Y);

                // Falling onto a wheel stops on its top.
                p.Hold("space", 2);
                // Waits for the top of a short jump, then puts wheel 4 under the cat at x 180 so
                // the fall ends on it.
                for (int i = 0; i < 60 && cat.Speed.Y < 0; i++) p.Frames(1);
                wheels[4].Position = new Vector2(180, 420);
                for (int i = 0; i < 120 && cat.Speed.Y != 0; i++) p.Frames(1);
                p.Frames(10);
                Assert.InRange(cat.Position.Y, 356, 358);
            });
        }

        [Fact]
        public void TheLaserKillsARobotOnTheSideTheCatFaces()
        {
            Play.Run(p =>
            {
                var cat = p.StartLevel();
                // High health keeps robot contact from ending the level during this test.
                cat.currentHealth = 100;
                var robots = p.Get<Enemy[]>("robots");
                var laser = p.Get<Attack>("_catLaser");
                p.Hold("d", 2);
                robots[0].Position = new Vector2(330, 440);
                robots[1].Position = new Vector2(70, 440);

                // Pressed by hand, not with Hold, so frames can be stepped while the laser's
                // animation is watched.
                Play.Xdo("keydown j");
                try
                {
                    // Up to 60 frames until the animation index reaches 1.8; the robot is still
                    // alive then and dead 10 frames later.
                    for (int i = 0; i < 60 && laser.m_animationIndex < 1.8f; i++) p.Frames(1);
                    Assert.False(robots[0].dead);
                    p.Frames(10);
                }
                finally
                {
                    // Released in finally, so a failed assert does not leave j held down for later
                    // tests on the same display.
                    Play.Xdo("keyup j");
                }
                Assert.True(robots[0].dead);
                Assert.False(robots[1].dead);
                // The cat turns only once the right laser's swing has ended.
                p.Frames(30);

                // A dead robot no longer moves with the world; the live one does.
                var deadAt = robots[0].Position;
                float liveX = robots[1].Position.X;
                // Holding a scrolls the world right and turns the cat left, so the next laser hits
                // robot 1.
                p.Hold("a", 2);
                Assert.Equal(deadAt, robots[0].Position);
                Assert.True(robots[1].Position.X > liveX);

                p.Hold("j", 40);
                Assert.True(robots[1].dead);
            });
        }

        [Fact]
        public void RobotsFaceTheCatAndTheirBeamsAndBodiesCostHearts()
        {
            Play.Run(p =>
            {
                var cat = p.StartLevel();
                var robots = p.Get<Enemy[]>("robots");
                // Robot 1 left of and above the cat, robot 0 touching it on the right.
                robots[1].Position = new Vector2(100, 300);
                robots[0].Position = new Vector2(260, 440);
                p.Frames(3);
                Assert.False(robots[1].facingLeft);
                Assert.True(robots[0].facingLeft);
                Assert.Equal(2, cat.currentHealth);
                // The third heart's rectangle moves to x 32 while the second stays at 0.
                Assert.Equal(32, p.Get<Rectangle>("heart3Rec").X);
                Assert.Equal(0, p.Get<Rectangle>("heart2Rec").X);

                // Knocked back out of reach, the robot's beams reach the cat instead.
                Assert.True(robots[0].Position.X > 264);
                // Waits up to 60 frames for the next lost heart; the heart rectangle follows 2
                // frames later.
                for (int i = 0; i < 60 && cat.currentHealth == 2; i++) p.Frames(1);
                Assert.Equal(1, cat.currentHealth);
                p.Frames(2);
                Assert.Equal(32, p.Get<Rectangle>("heart2Rec").X);
            });
        }

        [Fact]
        public void DeathResetsTheLevelAndNextLeadsBackToTheMenu()
        {
            Play.Run(p =>
            {
                var cat = p.StartLevel();
                // One heart left, so robot 0's contact ends the level.
                cat.currentHealth = 1;
                p.Get<Enemy[]>("robots")[0].Position = new Vector2(260, 440);
                p.Frames(4);
                Assert.Equal(Game1.States.Death, p.Game1.currentState);

                p.Click(820, 500);
                Assert.Equal(Game1.States.Menu, p.Game1.currentState);
                // A new Player at full health and robot 0 back at 1400,440 show the level was
                // rebuilt.
                var fresh = p.StartLevel();
                Assert.NotSame(cat, fresh);
                Assert.Equal(3, fresh.currentHealth);
                Assert.Equal(0, p.Get<Rectangle>("heart1Rec").X);
                Assert.Equal(new Vector2(1400, 440), p.Get<Enemy[]>("robots")[0].Position);
            });
        }

        [Fact]
        public void ThePortalWinsOnlyOnceEveryRobotIsDead()
        {
            Play.Run(p =>
            {
                p.StartLevel();
                var robots = p.Get<Enemy[]>("robots");
                // Portal put next to the cat, which stands at x 200.
                p.Get<Portal>("_portalToVictory").Position = new Vector2(150, 350);
                foreach (var robot in robots.Skip(1)) robot.dead = true;
                p.Frames(5);
                Assert.Equal(Game1.States.Game, p.Game1.currentState);

                robots[0].dead = true;
                p.Frames(3);
                Assert.Equal(Game1.States.Won, p.Game1.currentState);
                // Winning rebuilds the level too, so robot 0 is alive again.
                Assert.False(robots[0].dead);
                p.Click(820, 500);
                Assert.Equal(Game1.States.Menu, p.Game1.currentState);
            });
        }

        [Fact]
        public void BackgroundLayersFollowTheCatAtTheirSpeedsAndLeaveNoGap()
        {
            Play.Run(p =>
            {
                p.StartLevel();
                var layers = p.Get<List<Parallax>>("_parallax");
                var before = layers.Select(l => l.Position.X).ToArray();
                p.Hold("d", 20);
                // Wheel 0 starts at x 1100, so this is how far the world scrolled.
                float wheelRun = 1100 - p.Get<Obstacle[]>("wheels")[0].Position.X;
                // Layer speeds relative to the wheels' 30: if the wheels scroll 60, a layer at 15
                // moves 30 and the layer at 0 stays put.
                float[] speeds = { 30, 30, 20, 15, 10, 1, 0, 2 };
                for (int i = 0; i < layers.Count; i++)
                {
                    Assert.Equal(wheelRun * speeds[i] / 30, before[i] - layers[i].Position.X, 0.01);
                }

                // Far right, and left of where it started, the opaque sky still covers the screen.
                foreach (float x in new[] { -3850.5f, 500f })
                {
                    // 500 gives a positive remainder, which Parallax.Draw moves one texture width
                    // left; -3850.5 gives a negative one, drawn from there.
                    layers[7].Position.X = x;
                    // Capture returns the next drawn frame's pixels, and none of them may be
                    // CornflowerBlue.
                    Assert.DoesNotContain(Color.CornflowerBlue, p.Capture());
                }
            });
        }
    }
}
