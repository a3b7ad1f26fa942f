/*
 * Tests the Solid_Color game: boxes move by their velocity, take random colours only while they
 * are outside the 800x480 screen, and turn back only once they are well past an edge.
 */
extern alias p008;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Sprite = p008::GameLibrary.Sprite;
using Xunit;
using Game1 = p008::Solid_Color.Game1;

namespace Tests
{
    public class SolidColorTests
    {
        [Fact]
        public void BoxesMoveAndTakeRandomColoursOnlyWhileOffScreen()
        {
            using Game1 game = Run.Start<Game1>();
            List<Sprite> shapes = Run.Get<List<Sprite>>(game, "shapes");
            shapes[0].position = new Vector2(400, 240);
            shapes[1].position = new Vector2(810, 240);
            shapes[2].position = new Vector2(400, -10);

            Run.Step(game);
            Run.Draw(game);
            // The on-screen box moves by (4, 3) to (404, 243) and stays white. The boxes at x 810
            // and y -10 are off screen, so they change colour.
            Assert.Equal(new Vector2(404, 243), shapes[0].position);
            Assert.Equal(Color.White, shapes[0].color);
            Assert.NotEqual(Color.White, shapes[1].color);
            Assert.NotEqual(Color.White, shapes[2].color);
        }

        [Fact]
        public void BoxesTurnBackOnlyOnce64PixelsPastAnEdge()
        {
            using Game1 game = Run.Start<Game1>();
            Sprite shape = Run.Get<List<Sprite>>(game, "shapes")[0];
            // One step takes it to (864, -62), exactly 64 past the right edge and 62 above the
            // top, and it does not turn.
            shape.position = new Vector2(860, -59);
            shape.velocityLinear = new Vector2(4, -3);

            Run.Step(game);
            Assert.Equal(new Vector2(4, -3), shape.velocityLinear);
            // The next step carries it further past both edges, and both velocity components
            // reverse.
            Run.Step(game);
            Assert.Equal(new Vector2(-4, 3), shape.velocityLinear);
        }
    }
}
