/*
 * Builds a small scene of GameLibrary sprites and advances them once per frame. LoadContent makes
 * every sprite through NewSprite, which loads the asset, places the sprite and adds it to the
 * sprites list, and then gives each sprite its animations. Update advances the frame sheet by the
 * elapsed milliseconds and then calls Move followed by Animate on every listed sprite. Draw clears
 * the screen and draws all listed sprites and a caption inside a single SpriteBatch pass.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameLibrary;

namespace Example
{
    /// <summary>
    /// A short example of 001's GameLibrary: a frame sheet timed by the clock, and sprites driven
    /// through their animations list.
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;

        Sprite sheet;
        List<Sprite> sprites;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        protected override void LoadContent()
        {
            // The batch has to exist before any NewSprite call, because each Sprite is built with
            // it.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("WascoSans");
            // The list must exist before NewSprite adds the first sprite to it.
            sprites = new List<Sprite>();

            // Four 64x64 frames side by side; size is set after Load so each frame is one cell.
            sheet = NewSprite("sheet", 100, 120);
            sheet.size = new Vector2(64, 64);
            sheet.columns = 4;
            sheet.totalFrames = 4;

            Sprite pulse = NewSprite("box", 250, 120);
            pulse.color = new Color(255, 0, 0);
            // The steps apply to the red, green, blue and alpha channels: red falls by 5, green
            // rises by 4, blue rises by 8, and alpha stays fixed, each reversing at its limits.
            pulse.animations.Add(new CycleColorBounce(-5, 4, 8, 0));

            // A negative Spin never completes a counted turn, so it spins for good.
            Sprite orbiter = NewSprite("box", 0, 0);
            orbiter.scale = 0.5f;
            // The orbit sets the position from its centre, radius and angle and ignores the
            // incoming position, so the (0, 0) passed to NewSprite is replaced on the first
            // Animate.
            orbiter.animations.Add(new OrbitalMovement(new Vector2(550, 240), 120, 0, 0.03f));
            orbiter.animations.Add(new Spin(-0.05f));

            Sprite throb = NewSprite("box", 250, 350);
            // The scale bounces between 0.5 and 1.5 in steps of 0.02 and does not stop.
            throb.animations.Add(new ThrobBounce(0.5f, 1.5f, 0.02f));

            Sprite wanderer = NewSprite("box", 100, 350);
            wanderer.scale = 0.25f;
            // Move shifts the sprite by (3, 2) each frame, and WrapBoundary moves it to the
            // opposite edge of the 800x480 area once it passes an edge.
            wanderer.velocityLinear = new Vector2(3, 2);
            wanderer.animations.Add(new WrapBoundary(new Rectangle(0, 0, 800, 480)));
        }

        /// <summary>
        /// The sprite's size and origin come from the loaded image, so callers that change size
        /// have to do it after this returns.
        /// </summary>
        Sprite NewSprite(string asset, float x, float y)
        {
            Sprite sprite = new Sprite(Content, spriteBatch);
            sprite.Load(asset);
            sprite.position = new Vector2(x, y);
            sprites.Add(sprite);
            return sprite;
        }

        protected override void Update(GameTime gameTime)
        {
            // Pressing Back on the first gamepad ends the game.
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                Exit();

            // The sheet is also in the sprites list, so in addition to this clock-driven frame
            // step it gets Move and the parameterless Animate in the loop below.
            sheet.Animate(gameTime.ElapsedGameTime.TotalMilliseconds);
            foreach (Sprite sprite in sprites)
            {
                sprite.Move();
                sprite.Animate();
            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // Begin and End enclose all drawing, so every sprite and the caption go out in one
            // batch.
            spriteBatch.Begin();
            foreach (Sprite sprite in sprites)
                sprite.Draw();
            // The caption is drawn after the sprites, so it appears on top of them.
            spriteBatch.DrawString(font, "GameLibrary Example", Vector2.Zero, Color.White);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
