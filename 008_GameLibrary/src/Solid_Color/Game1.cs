using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using GameLibrary;

namespace Solid_Color
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private Random rand;
        SpriteFont font;

        Texture2D shapeImage;

        List<Sprite> shapes;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // 333333 ticks of 100 ns is about 33.3 ms, so Update runs near 30 times a second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);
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
            // Created once here and shared, so the three start spots and every recolour draw from
            // one sequence.
            rand = new Random();

            spriteBatch = new SpriteBatch(GraphicsDevice);

            font = Content.Load<SpriteFont>("WascoSans");
            shapeImage = Content.Load<Texture2D>("box");
            
            Sprite shape1 = new Sprite(Content, spriteBatch);
            shape1.image = shapeImage;
            // Each box starts in its own 200-pixel band across X, so the three begin spread out; X
            // stays under 600 and Y under 380.
            shape1.position = new Vector2(rand.Next(0, 200), rand.Next(0, 380));
            shape1.velocityLinear = new Vector2(4, 3);
            // 64,64 makes position the box centre, which the edge checks in Update rely on.
            shape1.origin = new Vector2(64, 64);
            // No animation yet; the first Update sets white or a random colour before the first
            // Draw.
            shape1.SetAnimation(null);


            Sprite shape2 = new Sprite(Content, spriteBatch);
            shape2.image = shapeImage;
            shape2.position = new Vector2(rand.Next(200, 400), rand.Next(0, 380));
            shape2.velocityLinear = new Vector2(4, 3);
            shape2.origin = new Vector2(64, 64);
            shape2.SetAnimation(null);

            Sprite shape3 = new Sprite(Content, spriteBatch);
            shape3.image = shapeImage;
            shape3.position = new Vector2(rand.Next(400, 600), rand.Next(0, 380));
            shape3.velocityLinear = new Vector2(4, 3);
            shape3.origin = new Vector2(64, 64);
            shape3.SetAnimation(null);

            shapes = new List<Sprite>();
            shapes.Add(shape1);
            shapes.Add(shape2);
            shapes.Add(shape3);
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Allows the game to exit
            GamePadState gamepad = GamePad.GetState(PlayerIndex.One);
            if (gamepad.Buttons.Back == ButtonState.Pressed)
                this.Exit();

            // Move runs before the checks, so each test sees where the box is this frame.
            foreach (Sprite shape in shapes)
            {
                shape.Move();
                // Position is the centre, so this fires once the centre passes an edge of the
                // 800x480 area.
                if (shape.position.X < 0 || shape.position.X > 800 || shape.position.Y < 0 || shape.position.Y > 480)
                {
                    // A new random colour is set on every frame spent off screen, so the box
                    // flickers while outside.
                    shape.SetAnimation(new SolidColor(new Color(rand.Next(255), rand.Next(255), rand.Next(255))));
                    // Reverse only after the centre is 64 past the edge. Flipping on every frame
                    // past that line would not trap the box, since it moves back inward on the
                    // next step.
                    if (shape.position.X < -64 || shape.position.X > (800 + 64))
                    {
                        shape.velocityLinear.X *= -1;
                    }
                    if (shape.position.Y < -64 || shape.position.Y > (480 + 64))
                    {
                        shape.velocityLinear.Y *= -1;
                    }
                }
                else
                {
                    // A fresh SolidColor each frame; Draw applies it through Animate.
                    shape.SetAnimation(new SolidColor(Color.White));
                }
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
                // Animate must run before Draw so this frame's colour reaches the draw call.
                shape.Animate();
                shape.Draw();
            }
            // Drawn after the shapes within the same batch, so the title stays on top.
            spriteBatch.DrawString(font, "Solid Color Demo", new Vector2(0, 0), Color.White);
            spriteBatch.End();



            base.Draw(gameTime);
        }
    }
}
