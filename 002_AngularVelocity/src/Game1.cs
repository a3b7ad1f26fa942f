using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Angular_Velocity
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        Viewport screen;

        SpriteFont font;
        Sprite shuttle, planet;
        float orbitRadius;
        float orbitAngle;
        Vector2 oldPos;

        /// <summary>
        /// At 333333 ticks per frame (about 33.3 ms), Update runs about 30 times a second, so the
        /// orbit speed is tied to this rate.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            // Set 30 fps.
            this.TargetElapsedTime = System.TimeSpan.FromTicks(333333);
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
            spriteBatch = new SpriteBatch(GraphicsDevice);
            screen = GraphicsDevice.Viewport;

            font = Content.Load<SpriteFont>("WascoSans");

            planet = new Sprite(this.Content, spriteBatch);
            planet.Load("planet1");
            planet.scale = 0.5f;
            // The planet centre matches the 400, 240 orbit centre used in Update.
            planet.position = new Vector2(400, 240);

            shuttle = new Sprite(this.Content, spriteBatch);
            shuttle.Load("shuttle");
            shuttle.scale = 0.2f;
            orbitRadius = 200;
            orbitAngle = 0;
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // get gamepad state
            GamePadState pad = GamePad.GetState(PlayerIndex.One);

            // allows the game to exit
            if (pad.Buttons.Back == ButtonState.Pressed)
                this.Exit();


            // The previous position is kept so the heading can be taken from the step just made.
            oldPos = shuttle.position;

            // move the shuttle around the planet
            orbitAngle += 1.0f;
            // One degree per update gives a full orbit every 360 updates, about 12 seconds at 30
            // fps.
            if (orbitAngle > 360)
                orbitAngle -= 360;

            // update shuttle position

            float x = 400 + (float)Math.Cos(MathHelper.ToRadians(orbitAngle)) * orbitRadius;
            // Screen Y grows downward, so increasing orbitAngle moves the shuttle clockwise on
            // screen.
            float y = 240 + (float)Math.Sin(MathHelper.ToRadians(orbitAngle)) * orbitRadius;

            shuttle.position = new Vector2(x, y);

            // point shuttle towards planet
            float angle = TargetAngle(shuttle.position, oldPos);
            // TargetAngle points from the new position back to the old one; turning by 180 degrees
            // gives the direction of travel, wrapped to -π..π.
            angle = MathHelper.WrapAngle(angle - MathHelper.ToRadians(180));
            // The extra 90 degrees lines the shuttle up with its heading when its image faces up
            // at rotation 0. On the first update oldPos is zero, so that frame's heading is off.
            angle += MathHelper.ToRadians(90);
            shuttle.rotation = angle;

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            // start the spritebatch
            spriteBatch.Begin();

            // draw sprites
            planet.Draw();
            shuttle.Draw();

            // draw debug info
            string s = "Angle: " + shuttle.rotation.ToString("N4");

            // Only the radius line is drawn, because the angle text is overwritten before
            // DrawString.
            s = "Radius: " + orbitRadius.ToString("N0");

            spriteBatch.DrawString(font, s, new Vector2(450, 440),
                Color.White);

            // end spritebatch
            spriteBatch.End();

            base.Draw(gameTime);
        }

        private float TargetAngle(Vector2 p1, Vector2 p2)
        {
            return TargetAngle(p1.X, p1.Y, p2.X, p2.Y);
        }

        /// <summary>
        /// Angle from the first point to the second in radians, in -π..π; identical points give 0.
        /// </summary>
        private float TargetAngle(double x1, double y1, double x2, double y2)
        {
            double tX = x2 - x1;
            double tY = y2 - y1;

            return (float)Math.Atan2(tY, tX);
        }
    }
}
