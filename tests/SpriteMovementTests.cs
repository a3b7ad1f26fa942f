/*
 * Tests the Sprite_Movement game: the ship crosses the 800-pixel background, bounces at its
 * vertical limits and wraps after passing the right edge.
 */
using Microsoft.Xna.Framework;
using Sprite_Movement;
using Xunit;

namespace Tests
{
    public class SpriteMovementTests
    {
        [Fact]
        public void ShipCrossesTheBackground()
        {
            using Game1 game = Run.Start<Game1>();
            Sprite ship = Run.Get<Sprite>(game, "ship");
            Assert.Equal(800, Run.Get<Sprite>(game, "background").image.Width);
            ship.position = new Vector2(0, 112);

            Run.Step(game, 10);
            // Ten steps of 8 right and 4 down take (0, 112) to (80, 152).
            Assert.Equal(new Vector2(80, 152), ship.position);
            Run.Draw(game);
        }

        [Fact]
        public void ShipBouncesAtItsVerticalLimitsAndWrapsPastTheRightEdge()
        {
            using Game1 game = Run.Start<Game1>();
            Sprite ship = Run.Get<Sprite>(game, "ship");

            ship.position = new Vector2(100, 290);
            // At y 290 moving down, one step keeps the speed and the next reverses it.
            ship.velocity = new Vector2(8, 4);
            Run.Step(game);
            Assert.Equal(4, ship.velocity.Y);
            Run.Step(game);
            Assert.Equal(-4, ship.velocity.Y);

            ship.position = new Vector2(100, -66);
            // The same check at the top edge, starting from y -66 moving up.
            Run.Step(game);
            Assert.Equal(-4, ship.velocity.Y);
            Run.Step(game);
            Assert.Equal(4, ship.velocity.Y);

            // 792 + 8 = 800 stays on screen. The next step goes past the right edge and wraps to
            // -256, off the left.
            ship.position = new Vector2(792, 0);
            Run.Step(game);
            Assert.Equal(800, ship.position.X);
            Run.Step(game);
            Assert.Equal(-256, ship.position.X);
        }
    }
}
