/*
 * Checks the shuttle orbit in the Angular_Velocity game by setting its private orbitAngle,
 * stepping the game and comparing the shuttle's position, its rotation and the wrapped angle with
 * values worked out for a 200-pixel orbit around (400, 240).
 */
using System;
using Angular_Velocity;
using Microsoft.Xna.Framework;
using Xunit;

namespace Tests
{
    public class AngularVelocityTests
    {
        [Fact]
        public void ShuttleOrbitsThePlanetAtRadius200()
        {
            using Game1 game = Run.Start<Game1>();
            Sprite shuttle = Run.Get<Sprite>(game, "shuttle");
            Run.Set(game, "orbitAngle", 0f);

            Run.Step(game, 90);
            Assert.Equal(200f, Run.Get<float>(game, "orbitRadius"));
            // Ninety one-degree steps take the angle from 0 to 90, where cos is 0 and sin is 1, so
            // the position is (400 + 0, 240 + 200).
            Assert.Equal(400, shuttle.position.X, 0.01);
            Assert.Equal(440, shuttle.position.Y, 0.01);
            Run.Draw(game);
        }

        [Fact]
        public void ShuttleTurnsToItsHeadingAndTheAngleWraps()
        {
            using Game1 game = Run.Start<Game1>();
            Sprite shuttle = Run.Get<Sprite>(game, "shuttle");

            // At the bottom of the orbit it travels left (179.5 degrees), turned a further 90.
            Run.Set(game, "orbitAngle", 88f);
            Run.Step(game, 2);
            Assert.Equal(MathHelper.ToRadians(269.5f), shuttle.rotation, 0.001);

            Run.Set(game, "orbitAngle", 359.5f);
            Run.Step(game);
            // 359.5 plus one degree gives 360.5, which wraps to 0.5 rather than growing past 360.
            Assert.Equal(0.5f, Run.Get<float>(game, "orbitAngle"));
            Assert.Equal(400 + 200 * Math.Cos(MathHelper.ToRadians(0.5f)), shuttle.position.X, 0.01);
        }
    }
}
