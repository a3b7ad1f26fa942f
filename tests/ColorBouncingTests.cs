/*
 * Checks the three colour-pulsing boxes of the Color_Bouncing game and the colour animations in
 * its GameLibrary. The first test reads each box's colour after each of 60 draws and compares the
 * extremes with that box's channel limits. The other tests drive CycleColorBounce, CycleColor and
 * Sprite.Animate directly.
 */
extern alias p004;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using p004::GameLibrary;
using Xunit;
using Game1 = p004::Color_Bouncing.Game1;

namespace Tests
{
    public class ColorBouncingTests
    {
        [Fact]
        public void EachBoxPulsesItsChannelBetweenItsLimits()
        {
            using Game1 game = Run.Start<Game1>();
            List<Sprite> shapes = Run.Get<List<Sprite>>(game, "shapes");
            var seen = new List<Color>[] { new List<Color>(), new List<Color>(), new List<Color>() };
            for (int i = 0; i < 60; i++)
            {
                // Only draws are issued here, so the colours have to change through the draw path.
                Run.Draw(game);
                for (int s = 0; s < 3; s++)
                    seen[s].Add(shapes[s].color);
            }
            Assert.Equal(100, seen[0].Min(c => c.R));
            Assert.Equal(200, seen[0].Max(c => c.R));
            Assert.Equal(150, seen[1].Min(c => c.G));
            Assert.Equal(255, seen[1].Max(c => c.G));
            Assert.Equal(0, seen[2].Min(c => c.B));
            Assert.Equal(255, seen[2].Max(c => c.B));
            // The red box keeps its green and blue channels at zero the whole time.
            Assert.All(seen[0], c => Assert.Equal(0, c.G + c.B));
        }

        [Fact]
        public void CycleColorBounceClampsAndReversesEachChannelAtItsOwnLimits()
        {
            // The initialiser sets rmax and gmin after the constructor, with red stepping +10 and
            // green stepping -10.
            var bounce = new CycleColorBounce(10, -10, 0, 0) { rmax = 200, gmin = 150 };
            Color c = bounce.ModifyColor(new Color(195, 155, 7, 255));
            // 195 + 10 = 205 is clamped to rmax 200, and 155 - 10 = 145 is clamped to gmin 150.
            // Blue has a step of 0 and stays at 7.
            Assert.Equal(new Color(200, 150, 7, 255), c);
            // Both directions have reversed, giving 200 - 10 = 190 and 150 + 10 = 160.
            Assert.Equal(new Color(190, 160, 7, 255), bounce.ModifyColor(c));
        }

        [Fact]
        public void SpriteAnimateAppliesTheColourOnlyWhileAnimating()
        {
            // Null content and a null batch are enough, because Animate neither loads nor draws.
            var sprite = new Sprite(null, null) { color = new Color(250, 0, 0) };
            sprite.Animate();
            Assert.Equal(new Color(250, 0, 0), sprite.color);

            sprite.SetAnimation(new CycleColor(10, 0, 0, 0));
            sprite.Animate();
            // 250 + 10 goes past the byte range, is clamped to 255, and the CycleColor stops.
            Assert.Equal(new Color(255, 0, 0), sprite.color);
            sprite.color = Color.Blue;
            sprite.Animate();
            // Once the animation has finished, Animate leaves a colour set by hand unchanged.
            Assert.Equal(Color.Blue, sprite.color);
        }
    }
}
