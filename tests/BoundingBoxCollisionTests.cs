/*
 * Tests the Bounding_Box_Collision game through its private fields. Start parks every asteroid at
 * the left with no speed and places the ship. Each test then steps the game and checks positions,
 * velocities and the collisions, escapes, kills and hit counters. The extern alias keeps this
 * project's Game1 and GameLibrary.Sprite apart from the types of the same name in the other
 * projects.
 */
extern alias p003;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xunit;
using Game1 = p003::Bounding_Box_Collision.Game1;
using Sprite = p003::GameLibrary.Sprite;

namespace Tests
{
    public class BoundingBoxCollisionTests
    {
        // Asteroids parked still at the left of their rows and the ship at (x, y) moving at vy.
        static (Game1, Sprite[], Sprite) Start(float x, float y, float vy)
        {
            // The game goes back to the caller undisposed, and each test disposes it with using.
            Game1 game = Run.Start<Game1>();
            Sprite[] asteroids = Run.Get<Sprite[]>(game, "asteroids");
            foreach (Sprite ast in asteroids)
            {
                ast.position.X = 0;
                ast.velocityLinear.X = 0;
            }
            Sprite ship = Run.Get<Sprite>(game, "ship");
            ship.position = new Vector2(x, y);
            ship.velocityLinear.Y = vy;
            return (game, asteroids, ship);
        }

        [Fact]
        public void AsteroidsDriftAndWrapWhileTheShipClimbs()
        {
            var (game, asteroids, ship) = Start(700, 460, -1.5f);
            using (game)
            {
                Assert.Equal(4, asteroids.Length);
                asteroids[0].velocityLinear.X = 5;
                asteroids[1].position.X = 798;
                asteroids[1].velocityLinear.X = 3;

                // In one step asteroid 0 goes from 0 to 5 and asteroid 1 from 798 + 3 = 801, just
                // past the right edge, so it wraps to -64 off the left, while the ship climbs from
                // 460 to 458.5.
                Run.Step(game);
                Assert.Equal(5, asteroids[0].position.X);
                Assert.Equal(-64, asteroids[1].position.X);
                Assert.Equal(458.5f, ship.position.Y);
                Assert.Equal(0, Run.Get<int>(game, "collisions"));
                // ToString shows the position with two decimal places.
                Assert.Contains("Position {X:700.00 Y:458.50}", ship.ToString());
                Run.Draw(game);
            }
        }

        [Fact]
        public void OnlyOverlappingCirclesCollide()
        {
            using Game1 game = Run.Start<Game1>();
            // With radii of 32 + 32 = 64, centres exactly 64 apart do not collide and centres 63.9
            // apart do, so the distance has to be strictly less than the sum.
            Assert.False((bool)Run.Call(game, "RadialCollision", Vector2.Zero, new Vector2(64, 0), 32f, 32f));
            Assert.True((bool)Run.Call(game, "RadialCollision", Vector2.Zero, new Vector2(63.9f, 0), 32f, 32f));
        }

        [Fact]
        public void LeavingTheTopIsAnEscapeAndRestartsAtTheBottom()
        {
            var (game, _, ship) = Start(700, 1, -1.5f);
            using (game)
            {
                // The ship starts at y 1 and climbs 1.5 to -0.5, which is above the top, so it
                // restarts at the bottom, 480, and one escape is counted.
                Run.Step(game);
                Assert.Equal(480, ship.position.Y);
                Assert.Equal(1, Run.Get<int>(game, "escapes"));
            }
        }

        [Fact]
        public void ShipDodgesAwayFromANearAsteroidAndOnlyACentralHitKills()
        {
            var (game, asteroids, ship) = Start(400, 300, 0);
            using (game)
            {
                // Above the ship, within reach of the upper probe only: it turns down.
                asteroids[0].position = new Vector2(400, 255);
                Run.Step(game);
                // The expected value is the downward dodge speed of 3.75 minus one 0.2 easing
                // step. The near miss counts as a collision but not as a kill.
                Assert.Equal(3.75f - 0.2f, ship.velocityLinear.Y, 0.001);
                Assert.Equal(1, Run.Get<int>(game, "collisions"));
                Assert.Equal(0, Run.Get<int>(game, "kills"));

                // Below it: it turns up.
                ship.position = new Vector2(400, 300);
                ship.velocityLinear.Y = 0;
                asteroids[0].position = new Vector2(400, 345);
                Run.Step(game);
                Assert.Equal(-3.75f + 0.2f, ship.velocityLinear.Y, 0.001);
                Assert.Equal(0, Run.Get<int>(game, "kills"));

                ship.position = new Vector2(400, 300);
                ship.velocityLinear.Y = 0;
                asteroids[0].position = new Vector2(400, 300);
                Run.Step(game);
                // An asteroid on the ship's centre is a kill.
                Assert.Equal(1, Run.Get<int>(game, "kills"));
                Assert.Equal(3, Run.Get<int>(game, "hit"));
            }
        }

        [Theory]
        [InlineData(3.75f)]
        [InlineData(-3.75f)]
        public void SpeedEasesBackToClimbingAt1Point5WithoutOvershoot(float dodge)
        {
            // The ship starts already dodging, downward at 3.75 or upward at -3.75.
            var (game, _, ship) = Start(700, 240, dodge);
            using (game)
            {
                var speeds = new List<float>();
                for (int i = 0; i < 30; i++)
                {
                    Run.Step(game);
                    speeds.Add(ship.velocityLinear.Y);
                }
                // At 0.2 per step, 3.75 needs 27 steps to reach -1.5 and -3.75 needs 12, so by
                // step 30 both have to sit exactly at -1.5 with no overshoot.
                Assert.Equal(-1.5f, speeds[29]);
                // The short-circuit skips the check for the downward dodge. For the upward one,
                // every sampled speed has to stay at or below -1.5, so it never eases past
                // climbing speed.
                Assert.All(speeds, s => Assert.True(dodge > 0 || s <= -1.5f));
            }
        }
    }
}
