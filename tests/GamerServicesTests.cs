/*
 * Runs the GamerServices demo away from the console. After two steps there is a gamer and a
 * profile, the profile text starts with the current user name, the picture is 64 pixels wide, and
 * drawing shows the console-only notice.
 */
using System;
using GamerServices_Demo;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Tests
{
    public class GamerServicesTests
    {
        [Fact]
        public void ShowsTheProfileOfTheSignedInGamerOrTheNoticeOffTheConsole()
        {
            using Game1 game = Run.Start<Game1>();
            Run.Step(game, 2);
            Assert.NotNull(Run.Get<object>(game, "gamer"));
            Assert.NotNull(Run.Get<object>(game, "profile"));
            Assert.StartsWith(Environment.UserName + "\nFalse\n0\n", Run.Get<string>(game, "values1"));
            Assert.Equal(64, Run.Get<Texture2D>(game, "picture").Width);

            Run.Draw(game);
            Assert.Equal("This demo only runs on an Xbox 360", Run.Get<string>(game, "labels1"));
        }
    }
}
