using System;
using System.Device.Location;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace Geo_Position_Demo
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        TouchLocation oldTouch;
        Random rand;
        SpriteFont font;
        string statusText = "";

        // The object that will control the collection of data
        GeoCoordinateWatcherSim watcher = null;
        /// <summary>
        /// Stays null until LoadContent, which in XNA runs during base.Initialize, so Draw always
        /// sees a coordinate.
        /// </summary>
        GeoCoordinate coord = null;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            //Set frame rate to 30 fps
            TargetElapsedTime = TimeSpan.FromTicks(333333);
            oldTouch = new TouchLocation();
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
            // Called after base.Initialize, so the font and coord are already loaded when the
            // first events arrive.
            StartGeoLocation();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            rand = new Random();
            spriteBatch = new SpriteBatch(GraphicsDevice);
            font = Content.Load<SpriteFont>("WascoSans");
            coord = new GeoCoordinate();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            base.UnloadContent();
            //stop the collection of data when exiting
            watcher.Stop();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            GamePadState gp = GamePad.GetState(PlayerIndex.One);
            GamePadButtons buttons = gp.Buttons;
            if (buttons.Back == ButtonState.Pressed)
                this.Exit();
            TouchCollection touch = TouchPanel.GetState();
            // Only the first touch point is kept; oldTouch is stored but nothing reads it.
            if (touch.Count > 0)
            {
                TouchLocation tl = touch[0];
                oldTouch = tl;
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
            // FrontToBack sorting has no visible effect here because every string is drawn at the
            // same depth.
            spriteBatch.Begin(SpriteSortMode.FrontToBack, BlendState.AlphaBlend);
            spriteBatch.DrawString(font, "Latitude: " + coord.Latitude.ToString("0.000"), new Vector2(100, 10), Color.White);
            spriteBatch.DrawString(font, "Longitude: " + coord.Longitude.ToString("0.000"), new Vector2(100, 30), Color.White);
            // statusText grows by one line per status change with no trimming, so long runs push
            // text off screen.
            spriteBatch.DrawString(font, statusText, new Vector2(100, 100), Color.White);
            spriteBatch.End();

            base.Draw(gameTime);
        }

        #region Geolocation

        private void StartGeoLocation()
        {
            if (watcher == null)
            {
                // The null check keeps a second call from creating another watcher and timer.
                statusText += "Starting location service...\n";
                watcher = new GeoCoordinateWatcherSim(GeoPositionAccuracy.Default);
                // The simulator never reads MovementThreshold, so every distinct sample is
                // reported regardless of distance.
                watcher.MovementThreshold = 20;
                watcher.StatusChanged += new EventHandler<GeoPositionStatusChangedEventArgs>(watcher_StatusChanged);
                watcher.PositionChanged += new EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>>(watcher_PositionChanged);
                //Start data collection
                watcher.Start();
            }
        }

        /// <summary>
        /// Runs on a timer thread; appending to statusText is not synchronized with Draw reading
        /// it.
        /// </summary>
        private void watcher_StatusChanged(object sender, GeoPositionStatusChangedEventArgs e)
        {
            switch (e.Status)
            {
                case GeoPositionStatus.Disabled:
                    statusText += "Location service has been disabled\n";
                    // The Location Service is disabled.
                    break;
                case GeoPositionStatus.Initializing:
                    // The Location Service is initializing.
                    statusText += "Location service is initializing\n";
                    break;
                case GeoPositionStatus.NoData:
                    // The Location Service is working, but it cannot get location data.
                    statusText += "Location service is not returning any data\n";
                    break;
                case GeoPositionStatus.Ready:
                    // The Location Service is working and is receiving location data.
                    statusText += "Location service is receiving data\n";
                    break;
            }
        }

        private void watcher_PositionChanged(object sender, GeoPositionChangedEventArgs<GeoCoordinate> e)
        {
            // Replaces the reference in a single assignment, so Draw sees either the old
            // coordinate or the new one, never a mix.
            coord = e.Position.Location;
        }

        #endregion

    }
}
