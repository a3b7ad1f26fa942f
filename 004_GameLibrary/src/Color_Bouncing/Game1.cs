using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using GameLibrary;

namespace Color_Bouncing
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Texture2D shapeImage;
        List<Sprite> shapes;

        CycleColorBounce cycleRed;
        CycleColorBounce cycleGreen;
        CycleColorBounce cycleBlue;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // 333333 ticks of 100 ns is about 33.3 ms, so fixed-step Update runs about 30 times
            // per second rather than the default 60.
            this.TargetElapsedTime = TimeSpan.FromTicks(333333);
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            font = Content.Load<SpriteFont>("WascoSans");
            shapeImage = Content.Load<Texture2D>("box");

            Sprite redShape = new Sprite(Content, spriteBatch);
            redShape.image = shapeImage;
            redShape.position = new Vector2(200, 240);
            redShape.origin = new Vector2(64, 64);
            redShape.color = new Color(255, 0, 0);

            Sprite greenShape = new Sprite(Content, spriteBatch);
            greenShape.image = shapeImage;
            greenShape.position = new Vector2(400, 240);
            greenShape.origin = new Vector2(64, 64);
            greenShape.color = new Color(0, 255, 0);

            Sprite blueShape = new Sprite(Content, spriteBatch);
            blueShape.image = shapeImage;
            blueShape.position = new Vector2(600, 240);
            blueShape.origin = new Vector2(64, 64);
            blueShape.color = new Color(0, 0, 255);

            // Red starts at 255 and drops 5 per frame, so it first clamps to rmax 200 and
            // reverses, then sweeps between 100 and 200.
            cycleRed = new CycleColorBounce(-5, 0, 0, 0);
            cycleRed.rmin = 100;
            cycleRed.rmax = 200;
            redShape.SetAnimation(cycleRed);

            // Green steps 10 per frame between 150 and 255; from 255 it goes 245, 235 and so on
            // until it clamps at 150 and turns back.
            cycleGreen = new CycleColorBounce(0, -10, 0, 0);
            cycleGreen.gmin = 150;
            cycleGreen.gmax = 255;
            greenShape.SetAnimation(cycleGreen);

            // Blue steps 20 over the full 0..255 range; 255 is not a multiple of 20, so each turn
            // clamps the overshoot to the limit.
            cycleBlue = new CycleColorBounce(0, 0, -20, 0);
            cycleBlue.bmin = 0;
            cycleBlue.bmax = 255;
            blueShape.SetAnimation(cycleBlue);

            // List order sets draw order; the squares do not overlap, so it only matters if
            // positions change.
            shapes = new List<Sprite>();
            shapes.Add(redShape);
            shapes.Add(greenShape);
            shapes.Add(blueShape);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                this.Exit();

            // Rotate and Move do nothing here because both velocities stay zero; only colour
            // changes.
            foreach (Sprite shape in shapes)
            {
                shape.Rotate();
                shape.Move();
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            foreach (Sprite shape in shapes)
            {
                // Colour advances in Draw rather than Update, so the pulse speed follows the drawn
                // frame rate, not the 30 Hz update step.
                shape.Animate();
                shape.Draw();
            }

            // The caption is drawn after the squares inside the same batch, so it lands on top of
            // them.
            spriteBatch.DrawString(font, "Color Bouncing Demo", new Vector2(0, 0), Color.White);
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
