/*
 * Tests the animation classes and Sprite of the p001 GameLibrary, each built directly without a
 * running game. Sprites get null content and a null batch because none of the members checked here
 * load or draw.
 */
extern alias p001;
using System;
using Microsoft.Xna.Framework;
using p001::GameLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules of 001's GameLibrary.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void FrameLoopWrapsBothWays()
        {
            // Going forward past the last frame 3 wraps to 0, going backward from 0 wraps to 3,
            // and going backward from 2 simply gives 1.
            Assert.Equal(0, new FrameLoop(0, 3, 1).ModifyFrame(3));
            Assert.Equal(3, new FrameLoop(0, 3, -1).ModifyFrame(0));
            Assert.Equal(1, new FrameLoop(0, 3, -1).ModifyFrame(2));
        }

        [Fact]
        public void FrameBounceRepeatsTheEdgeFrame()
        {
            var bounce = new FrameBounce(0, 2, 1);
            int frame = 0;
            var frames = new int[7];
            for (int i = 0; i < 7; i++)
                frames[i] = frame = bounce.ModifyFrame(frame);
            // From 0 the bounce goes 1, 2, then repeats 2 as it reverses, goes down to 0, repeats
            // 0, and climbs to 1 again.
            Assert.Equal(new[] { 1, 2, 2, 1, 0, 0, 1 }, frames);
        }

        [Fact]
        public void CycleColorStopsOnceAChannelLeavesTheByteRange()
        {
            var cycle = new CycleColor(10, 0, 0, 0);
            // 240 + 10 = 250. The next call gives 260, which is clamped to 255 and stops the
            // cycle, and after that any colour is returned as it was given.
            Assert.Equal(new Color(250, 0, 0), cycle.ModifyColor(new Color(240, 0, 0)));
            Assert.Equal(new Color(255, 0, 0), cycle.ModifyColor(new Color(250, 0, 0)));
            Assert.False(cycle.animating);
            Assert.Equal(Color.Blue, cycle.ModifyColor(Color.Blue));
        }

        [Fact]
        public void CycleColorBounceReversesEachChannelAtItsOwnLimit()
        {
            // Alpha steps -20 with amin 100, so 110 becomes 90, is clamped to 100, and then
            // reverses to 120 alongside red and green.
            var bounce = new CycleColorBounce(10, -10, 0, -20) { rmax = 200, gmin = 150, amin = 100 };
            Color c = bounce.ModifyColor(new Color(195, 155, 7, 110));
            Assert.Equal(new Color(200, 150, 7, 100), c);
            Assert.Equal(new Color(190, 160, 7, 120), bounce.ModifyColor(c));
        }

        [Fact]
        public void MotionAnimationsPlaceAndTurnTheSprite()
        {
            // With centre (100, 100), radius 50 and angle PiOver2 after one step, the result is
            // (100 + 50·0, 100 + 50·1) = (100, 150), whatever position is passed in.
            Vector2 p = new OrbitalMovement(new Vector2(100, 100), 50, 0, MathHelper.PiOver2).ModifyPosition(Vector2.Zero);
            Assert.Equal(100, p.X, 0.001);
            Assert.Equal(150, p.Y, 0.001);
            // ClockHand(15) gives PiOver2 and ignores the incoming rotation of 1.
            Assert.Equal(MathHelper.PiOver2, new ClockHand(15).ModifyRotation(1f), 0.0001);
        }

        [Fact]
        public void SpinStopsAfterAFullTurn()
        {
            var spin = new Spin(1f);
            float rotation = 0;
            // The spin adds 1 per call. After seven calls the rotation is 7, past a full turn of
            // about 6.28, so it stops and the eighth call leaves 7.
            for (int i = 0; i < 8; i++)
                rotation = spin.ModifyRotation(rotation);
            Assert.False(spin.animating);
            Assert.Equal(7f, rotation);
        }

        [Fact]
        public void ThrobJumpsGrowsReversesAndEnds()
        {
            // The first call ignores the scale of 5 and starts from the minimum: 1.25, 1.5, then
            // back down 1.25 and 1.0, at which point it ends.
            var throb = new Throb(1f, 1.5f, 0.25f);
            Vector2 scale = new Vector2(5);
            float[] seen = new float[4];
            for (int i = 0; i < 4; i++)
                seen[i] = (scale = throb.ModifyScale(scale)).X;
            Assert.Equal(new[] { 1.25f, 1.5f, 1.25f, 1f }, seen);
            Assert.False(throb.animating);
            // A finished Throb passes the scale through unchanged.
            Assert.Equal(new Vector2(3), throb.ModifyScale(new Vector2(3)));
        }

        [Fact]
        public void ThrobBounceRestartsWithoutJumping()
        {
            // Five calls give 1.25, 1.5, 1.25, 1.0, 1.25: at the minimum it grows again from 1,
            // without jumping, and keeps animating.
            var throb = new ThrobBounce(1f, 1.5f, 0.25f);
            Vector2 scale = new Vector2(5);
            for (int i = 0; i < 5; i++)
                scale = throb.ModifyScale(scale);
            Assert.True(throb.animating);
            Assert.Equal(new Vector2(1.25f), scale);
        }

        [Fact]
        public void WrapBoundaryPutsTheSpriteOnTheOppositeEdge()
        {
            var wrap = new WrapBoundary(new Rectangle(0, 0, 800, 480));
            // A coordinate past any edge of the 800x480 rectangle moves to the opposite edge, and
            // only that coordinate changes.
            Assert.Equal(new Vector2(800, 10), wrap.ModifyPosition(new Vector2(-1, 10)));
            Assert.Equal(new Vector2(0, 10), wrap.ModifyPosition(new Vector2(801, 10)));
            Assert.Equal(new Vector2(10, 480), wrap.ModifyPosition(new Vector2(10, -1)));
            Assert.Equal(new Vector2(10, 0), wrap.ModifyPosition(new Vector2(10, 481)));
            // A point exactly on the far corner counts as inside and is left alone.
            Assert.Equal(new Vector2(800, 480), wrap.ModifyPosition(new Vector2(800, 480)));
        }

        [Fact]
        public void AnimateRunsTheListAndDropsAFinishedAnimation()
        {
            var sprite = new Sprite(null, null);
            sprite.animations.Add(new Animation());
            sprite.animations.Add(new SolidColor(Color.Red));
            // After the first pass only one animation remains and the colour is still white.
            sprite.Animate();
            Assert.Single(sprite.animations);
            Assert.Equal(Color.White, sprite.color);

            sprite.animations.Add(new WrapBoundary(new Rectangle(0, 0, 800, 480)));
            sprite.position = new Vector2(-5, 10);
            // The second pass applies red and wraps (-5, 10) to the right edge at (800, 10).
            sprite.Animate();
            Assert.Equal(Color.Red, sprite.color);
            Assert.Equal(new Vector2(800, 10), sprite.position);
        }

        [Fact]
        public void AnimateByTheClockAdvancesAFrameAfterEachFullInterval()
        {
            var sprite = new Sprite(null, null) { totalFrames = 4, frame = 3 };
            // Frame 3 is unchanged after the first call and is 1 after the second, so it wraps
            // inside 1 to 3. The one-argument overload then needs two calls before frame 1 moves
            // to 2.
            sprite.Animate(1, 3, 25, 25);
            Assert.Equal(3, sprite.frame);
            sprite.Animate(1, 3, 1, 25);
            Assert.Equal(1, sprite.frame);
            sprite.Animate(26);
            Assert.Equal(1, sprite.frame);
            sprite.Animate(5);
            Assert.Equal(2, sprite.frame);
        }

        [Fact]
        public void SizeCentresTheOriginAndBoundaryFollowsTheScale()
        {
            var sprite = new Sprite(null, null) { size = new Vector2(64, 32), position = new Vector2(100, 100), scale = 0.5f };
            // A 64x32 size puts the origin at its centre, (32, 16).
            Assert.Equal(new Vector2(32, 16), sprite.origin);
            // Scaled by 0.5 the sprite is 32x16 and centred on (100, 100), so its top-left is (100
            // - 16, 100 - 8) = (84, 92).
            Assert.Equal(new Rectangle(84, 92, 32, 16), sprite.Boundary());
        }
    }
}
