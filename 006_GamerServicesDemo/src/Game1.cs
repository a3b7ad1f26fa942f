using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GamerServices_Demo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        SpriteFont font;

        GamerProfile profile;
        SignedInGamer gamer;
        Texture2D picture;

        string labels1="";
        string labels2="";
        string values1="";
        string values2="";

        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
       
            // The gamer services component must be added before Initialize runs, or
            // Gamer.SignedInGamers and profile calls fail when first used.
            Components.Add(new GamerServicesComponent(this));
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
            font = this.Content.Load<SpriteFont>("font1");
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            GamePadState state = GamePad.GetState(PlayerIndex.One);
            if (state.Buttons.Back == ButtonState.Pressed)
                this.Exit();
            // The gamer and profile are captured only once, from the first frame where player one
            // is signed in, and are never refreshed afterwards.
            if (gamer == null)
            {
                if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                {
                    gamer = Gamer.SignedInGamers[PlayerIndex.One];
                    profile = gamer.GetProfile();
                }
            }
            if (gamer!=null)
            {
                // The picture is read from the profile stream only once, so later frames reuse the
                // same texture instead of creating a new one every update.
                if (picture == null)
                {
                    using (System.IO.Stream stream = profile.GetGamerPicture())
                        picture = Texture2D.FromStream(GraphicsDevice, stream);
                }

                // The label and value strings are rebuilt every frame, so changes such as sign-in
                // status show up while the demo runs.
                labels1 = "Gamertag: \n" +
                        "Signed on: \n" +
                        "Gamer score: \n" +
                        "Gamer zone: \n" +
                        "Motto: \n" +
                        "Region: \n" +
                        "Reputation: \n" +
                        "Titles played: \n" +
                        "Achievements: \n" +
                        "Gamer picture: ";

                // Each value ends with a newline to line up with its label; the last one stays
                // empty so the picture can be drawn in the row labelled "Gamer picture".
                values1 = gamer.Gamertag + "\n" +
                        gamer.IsSignedInToLive.ToString() + "\n" +
                        profile.GamerScore.ToString() + "\n" +
                        profile.GamerZone.ToString() + "\n" +
                        profile.Motto + "\n" +
                        profile.Region.Name + "\n" +
                        profile.Reputation.ToString() + "\n" +
                        profile.TitlesPlayed.ToString() + "\n" +
                        profile.TotalAchievements.ToString() + "\n";


                labels2 = "Privileges \n" +
                        "  AllowCommunication: \n" +
                        "  AllowOnlineSessions: \n" +
                        "  AllowProfileViewing: \n" +
                        "  AllowPurchaseContent: \n" +
                        "  AllowTradeContent: \n" +
                        "  AllowUserCreatedContent: \n\n" +

                        "GameDefaults \n" +
                        "  AccelerateWithButtons: \n" +
                        "  AutoAim: \n" +
                        "  AutoCenter: \n" +
                        "  BrakeWithButtons: \n" +
                        "  ControllerSensitivity: \n" +
                        "  GameDifficulty: \n" +
                        "  InvertYAxis: \n" +
                        "  ManualTransmission: \n" +
                        "  MoveWithRightThumbStick: \n" +
                        "  RacingCameraAngle: ";
                // The leading newline and the blank line before the second group fill the rows of
                // the two heading labels, which keeps each value level with its label.
                values2 = "\n" +
                        gamer.Privileges.AllowCommunication.ToString() + "\n" +
                        gamer.Privileges.AllowOnlineSessions.ToString() + "\n" +
                        gamer.Privileges.AllowProfileViewing.ToString() + "\n" +
                        gamer.Privileges.AllowPurchaseContent.ToString() + "\n" +
                        gamer.Privileges.AllowTradeContent.ToString() + "\n" +
                        gamer.Privileges.AllowUserCreatedContent.ToString() + "\n\n" +

                        "\n" +
                        gamer.GameDefaults.AccelerateWithButtons.ToString() + "\n" +
                        gamer.GameDefaults.AutoAim.ToString() + "\n" +
                        gamer.GameDefaults.AutoCenter.ToString() + "\n" +
                        gamer.GameDefaults.BrakeWithButtons.ToString() + "\n" +
                        gamer.GameDefaults.ControllerSensitivity.ToString() + "\n" +
                        gamer.GameDefaults.GameDifficulty.ToString() + "\n" +
                        gamer.GameDefaults.InvertYAxis.ToString() + "\n" +
                        gamer.GameDefaults.ManualTransmission.ToString() + "\n" +
                        gamer.GameDefaults.MoveWithRightThumbStick.ToString() + "\n" +
                        gamer.GameDefaults.RacingCameraAngle.ToString();
            }
            // Gamer services are pumped on every frame, including frames where nobody is signed
            // in, so sign-in events and profile data can arrive.
            GamerServicesDispatcher.Update();
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            
            spriteBatch.Begin();
            // Any platform other than the console replaces all four strings with one notice. This
            // runs in Draw, so it covers whatever Update produced in the same frame.
            if (System.Environment.OSVersion.Platform != PlatformID.Xbox)
            {
                labels1 = "This demo only runs on an Xbox 360";
                values1 = "";
                labels2 = "";
                values2 = "";
            }
            print(10, 10, labels1, Color.White);
            print(150, 10, values1, Color.White);

            print(340, 10, labels2, Color.White);
            print(610, 10, values2, Color.White);
            if(picture!=null)
            {
                // The picture's top edge is the measured height of the whole label block. It sits
                // just under the last label line, in the value column at x = 150.
                Vector2 size = font.MeasureString(labels1);
                Vector2 position = new Vector2(150f, size.Y);
                spriteBatch.Draw(picture, position, Color.White);
            }
            spriteBatch.End();
            base.Draw(gameTime);
        }
        private void print(int x, int y, string text, Color color)
        {
            spriteBatch.DrawString(font, text,
                new Vector2(x, y), color);
        }
    }
}
