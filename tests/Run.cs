using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

// Each game opens a window, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Starts a part's own Game1 as its Program does (RunOneFrame under Xvfb) and steps it through
    /// its protected Update and Draw; private members are reached by reflection.
    /// </summary>
    static class Run
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Start<T>() where T : Game, new()
        {
            T game = new T();
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// Runs Update the given number of times with a total game time of zero, so that nothing
        /// timed by the clock (005's trash) spawns.
        /// </summary>
        public static void Step(Game game, int times = 1)
        {
            for (int i = 0; i < times; i++)
                Call(game, "Update", new GameTime(TimeSpan.Zero, TimeSpan.FromTicks(333333)));
        }

        /// <summary>
        /// A tap as the touch stand-in hands it on: pressed on one frame, released on the next.
        /// </summary>
        public static void Tap(Game game, float x, float y)
        {
            Stubs.MouseTouch.AddTouch(TouchLocationState.Pressed, new Vector2(x, y));
            Step(game);
            Stubs.MouseTouch.AddTouch(TouchLocationState.Released, new Vector2(x, y));
            Step(game);
        }

        public static void Draw(Game game)
        {
            Call(game, "Draw", new GameTime());
        }

        public static T Get<T>(object target, string name)
        {
            return (T)Field(target, name).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            Field(target, name).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, Any, null, Array.ConvertAll(args, a => a.GetType()), null);
                if (m != null)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        static FieldInfo Field(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null)
                    return f;
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}
