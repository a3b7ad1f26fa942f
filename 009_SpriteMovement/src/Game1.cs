/*
 * Runs a fixed 30-updates-per-second loop that draws a full-screen background and moves a ship
 * sprite across it. LoadContent creates one SpriteBatch that both sprites share, so Draw calls
 * Begin before either sprite draws and End after both. Each Update moves the ship by its velocity,
 * then bounces it vertically and wraps it horizontally.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Sprite_Movement
{
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        Sprite background;
        Sprite ship;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            TargetElapsedTime = TimeSpan.FromTicks(333333);     //30 Hz
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);

            background = new Sprite(Content, spriteBatch);
            background.Load("craters800x480");
            
            ship = new Sprite(Content, spriteBatch);
            ship.Load("fatship256");
            // Centers the ship vertically on a 480-pixel-high screen: for a 256-pixel-high
            // texture, Y = 240 - 128 = 112.
            ship.position = new Vector2(0, 240 - ship.image.Height / 2);
            ship.velocity = new Vector2(8, 4);
        }

        protected override void Update(GameTime gameTime)
        {
            GamePadState gamePad = GamePad.GetState(PlayerIndex.One);
            GamePadButtons buttons = gamePad.Buttons;
            if (buttons.Back == ButtonState.Pressed)
            {
                Exit();
            }

            ship.Move();
            // The limits let the ship go partly off-screen before it reverses. Starting at Y = 112
            // and stepping by 4, Y first passes 295 at 296, flips, and then moves back.
            if (ship.position.Y < -70 | ship.position.Y > 295)
            {
                ship.velocity.Y *= -1;
            }
            if (ship.position.X > 800)
            {
                // Resets the ship just off the left edge, so a 256-pixel-wide texture slides back
                // into view.
                ship.position.X = -256;
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            // The background is drawn first so the ship appears on top of it.
            background.Draw();
            ship.Draw();

            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
