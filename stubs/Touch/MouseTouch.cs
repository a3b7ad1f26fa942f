// Stand-in for the phone's touch screen: MonoGame DesktopGL 3.8.3 never fills TouchPanel, so this
// component turns the mouse's left button into touches on the game's TouchPanel. It reaches
// MonoGame's internal TouchPanel.AddEvent(int, TouchLocationState, Vector2, bool), which is pinned
// to MonoGame 3.8.3.
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Stubs
{
    public class MouseTouch : GameComponent
    {
        static readonly MethodInfo addEvent = typeof(TouchPanel).GetMethod("AddEvent",
            BindingFlags.Static | BindingFlags.NonPublic, null,
            new[] { typeof(int), typeof(TouchLocationState), typeof(Vector2), typeof(bool) }, null);

        ButtonState oldButton = ButtonState.Released;

        public MouseTouch(Game game) : base(game) { }

        /// <summary>
        /// Hands one mouse touch to the TouchPanel of the game whose window was made last.
        /// </summary>
        public static void AddTouch(TouchLocationState state, Vector2 position)
        {
            TouchPanel.EnableMouseTouchPoint = true;
            addEvent.Invoke(null, new object[] { 1, state, position, true });
        }

        public override void Update(GameTime gameTime)
        {
            MouseState mouse = Mouse.GetState();
            Vector2 position = new Vector2(mouse.X, mouse.Y);

            if (mouse.LeftButton == ButtonState.Pressed)
                AddTouch(oldButton == ButtonState.Pressed ? TouchLocationState.Moved : TouchLocationState.Pressed, position);
            else if (oldButton == ButtonState.Pressed)
                AddTouch(TouchLocationState.Released, position);

            oldButton = mouse.LeftButton;
            base.Update(gameTime);
        }
    }
}
