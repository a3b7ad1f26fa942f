/*
 * Tests the Entity_Grouping_Demo game: buttons that add and remove cleaners, choosing and
 * collecting the nearest trash, and the respawn interval adapting to how much trash is left.
 */
extern alias p005;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using p005::GameLibrary;
using Xunit;
using Game1 = p005::Entity_Grouping_Demo.Game1;

namespace Tests
{
    public class EntityGroupingTests
    {
        /// <summary>
        /// Builds a sprite that has only a position, enough for the distance checks, with no
        /// content or batch.
        /// </summary>
        static Sprite At(float x, float y)
        {
            return new Sprite(null, null) { position = new Vector2(x, y) };
        }

        [Fact]
        public void ButtonsAddAndRemoveCleanersWhichCollectTheTrash()
        {
            using Game1 game = Run.Start<Game1>();
            List<Sprite> cleaners = Run.Get<List<Sprite>>(game, "cleaners");
            // A tap at the bottom right adds a cleaner to the one already there. Taps at the
            // bottom left remove cleaners.
            Run.Tap(game, 768, 448);
            Assert.Equal(2, cleaners.Count);
            Run.Tap(game, 32, 448);
            Assert.Single(cleaners);
            // A third removal on a list that is already down to one, followed by a fourth, leaves
            // the list empty without failing.
            Run.Tap(game, 32, 448);
            Run.Tap(game, 32, 448);
            Assert.Empty(cleaners);
            Run.Tap(game, 768, 448);
            Assert.Single(cleaners);

            List<Sprite> trash = Run.Get<List<Sprite>>(game, "trash");
            trash.Clear();
            // The trash is placed 30 right and 40 down, 50 pixels from the cleaner, and within 25
            // steps the cleaner reaches and collects it.
            trash.Add(At(cleaners[0].position.X + 30, cleaners[0].position.Y + 40));
            Run.Step(game, 25);
            Assert.Equal(1, Run.Get<int>(game, "score"));
            Assert.Empty(trash);
            Run.Draw(game);
        }

        [Fact]
        public void NearestTrashIsChosenAndCollectedOnlyUnder8Pixels()
        {
            using Game1 game = Run.Start<Game1>();
            List<Sprite> trash = Run.Get<List<Sprite>>(game, "trash");
            trash.Clear();
            trash.AddRange(new[] { At(100, 0), At(0, 20), At(50, 50) });
            // The distances are 100, 20 and about 70.7, so index 1 is the nearest.
            Assert.Equal(1, Run.Call(game, "FindNearestTrash", Vector2.Zero));

            // From (0, 28) the trash at (0, 20) is exactly 8 away, so it stays. At 27.9 it is 7.9
            // away, so it is collected and scores.
            Run.Call(game, "CollectTrash", new Vector2(0, 28));
            Assert.Equal(3, trash.Count);
            Run.Call(game, "CollectTrash", new Vector2(0, 27.9f));
            Assert.Equal(2, trash.Count);
            Assert.Equal(1, Run.Get<int>(game, "score"));
        }

        [Fact]
        public void RespawnAdaptsWithin10To1000()
        {
            using Game1 game = Run.Start<Game1>();
            List<Sprite> trash = Run.Get<List<Sprite>>(game, "trash");
            trash.AddRange(new[] { At(0, 0), At(0, 0), At(0, 0) });
            // With three pieces of trash, 999 rises to the cap of 1000. With none, 11 falls to the
            // floor of 10.
            Run.Set(game, "respawn", 999);
            Run.Step(game, 2);
            Assert.Equal(1000, Run.Get<int>(game, "respawn"));

            trash.Clear();
            Run.Set(game, "respawn", 11);
            Run.Step(game, 2);
            Assert.Equal(10, Run.Get<int>(game, "respawn"));
        }
    }
}
