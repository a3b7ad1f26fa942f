/*
 * Runs a simulation in which circle cleaners chase and collect randomly spawned trash, while
 * on-screen plus and minus buttons add or remove cleaners. LoadContent builds the buttons, both
 * sprite lists and one of each entity. Update reads the first touch, spawns trash on a timer whose
 * interval adapts to the trash-to-cleaner ratio, then steers each cleaner toward its nearest
 * trash, collects it and pushes overlapping cleaners apart. Draw renders everything plus debug
 * counters in one SpriteBatch pass, and the helpers share the trash and cleaners lists and score
 * with Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using GameLibrary;

namespace Entity_Grouping_Demo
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
		
		SpriteFont buttonFont;
		Button plus;
		Button minus;
		
		List<Sprite> cleaners;
		Texture2D circleImage;
		
		List<Sprite> trash;
		Texture2D trashImage;
		
		int lastTime = 0;
		int target = -1;
		int respawn = 500;
		int score = 0;

        public Game1 ()
        {
            graphics = new GraphicsDeviceManager (this);
            Content.RootDirectory = "Content";	
			// 333333 ticks of 100 nanoseconds is about 33.3 ms, roughly 30 updates per second.
			TargetElapsedTime = TimeSpan.FromTicks(333333);
			// Starting in the Released state lets the very first press count as a new tap.
			oldTouch = new TouchLocation (-1, TouchLocationState.Released, Vector2.Zero);
        }

        protected override void Initialize ()
        {
            base.Initialize ();
        }

        protected override void LoadContent ()
        {
			rand = new Random ();
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch (GraphicsDevice);
			font = Content.Load<SpriteFont> ("WascoSans");
			buttonFont = Content.Load<SpriteFont> ("ButtonFont");
			minus = new Button(Content, spriteBatch, buttonFont);
			minus.position = new Vector2(32, 448);
			minus.text = "-";
			plus = new Button(Content, spriteBatch, buttonFont);
			plus.position = new Vector2(768, 448);
			plus.text = "+";
			
			cleaners = new List<Sprite> ();
			circleImage = Content.Load<Texture2D> ("circle");
			AddCleaner ();
			
			trash = new List<Sprite> ();
			trashImage = Content.Load<Texture2D> ("trash");
			AddTrash ();
        }

        protected override void Update (GameTime gameTime)
        {
            // Allows the game to exit
				GamePadState state = GamePad.GetState (PlayerIndex.One);
				GamePadButtons buttons = state.Buttons;
				if (buttons.Back == ButtonState.Pressed)
					this.Exit ();
			
			// Handle touch input
			TouchCollection touches = TouchPanel.GetState ();
			if (touches.Count > 0) {
				var touch = touches [0];
				// Acting only on a Pressed touch after a Released one makes a held finger trigger
				// a button once.
				if (touch.State == TouchLocationState.Pressed && oldTouch.State == TouchLocationState.Released) {
					if (minus.Tapped (touch.Position))
						RemoveCleaner ();
					if (plus.Tapped (touch.Position))
						AddCleaner ();
    			}
    			oldTouch = touch;
  			}
			
			// Work out when to spawn trash
			if ((int)gameTime.TotalGameTime.TotalMilliseconds > lastTime + respawn) {
				lastTime = (int)gameTime.TotalGameTime.TotalMilliseconds;
				AddTrash ();
			}
			// Too much trash slows spawning and too little speeds it, one millisecond per update
			// within 10 to 1000; for example 1 cleaner and 3 trash gives 3 > 2, so 500 becomes
			// 501.
			if (trash.Count > cleaners.Count*2) {
				respawn++;
				if (respawn > 1000) respawn = 1000;
			} else {
				respawn--;
				if (respawn < 10) respawn = 10;
			}
			
			
			// Handle game logic
			for (int i = 0; i < cleaners.Count; i++) {
				// Each cleaner re-targets its nearest trash every update; with no trash it stays
				// still but still tries to collect and separate.
				target = FindNearestTrash(cleaners[i].position);
				if (target > -1) {
					// The angle from cleaner to trash turns into a fixed speed of 2 pixels per
					// update along that line.
					float angle = TargetAngle (cleaners[i].position, trash[target].position);
					cleaners[i].velocityLinear = Velocity (angle, 2.0f);
					cleaners[i].Move ();
				}
				CollectTrash (cleaners[i].position);
				
				for (int j = 0; j < cleaners.Count; j++) {
					if (i != j) { // Don't test agaisnt self
						// Cleaner j is nudged along its velocity, which grows by 0.001 on each
						// axis per step, until its rectangle no longer overlaps cleaner i.
						while(cleaners[i].Boundary ().Intersects(cleaners[j].Boundary ())) {
							cleaners[j].velocityLinear.X += 0.001f;
							cleaners[j].velocityLinear.Y += 0.001f;
							cleaners[j].Move ();
						}
					}
				}
			}
			
            base.Update (gameTime);
        }

        protected override void Draw (GameTime gameTime)
        {
            GraphicsDevice.Clear (Color.DarkBlue);

			spriteBatch.Begin ();
			
			minus.Draw ();
			plus.Draw ();
			
			// Drawing trash before cleaners keeps cleaners on top; the buttons go underneath both.
			foreach (Sprite item in trash) {
				item.Draw ();
			}
			
			foreach (Sprite item in cleaners) {
				item.Draw ();
			}
			
			// DEBUG
			spriteBatch.DrawString (font, "Cleaners:" + cleaners.Count.ToString(), Vector2.Zero, Color.White);
			spriteBatch.DrawString (font, "Trash:" + trash.Count.ToString(), new Vector2(0, 25), Color.White);
			spriteBatch.DrawString (font, "Score:" + score.ToString(), new Vector2(0, 50), Color.White);
			spriteBatch.DrawString (font, "Respawn:" + respawn.ToString(), new Vector2(0, 75), Color.White);
			spriteBatch.End ();
            
			base.Draw (gameTime);
        }
		
		void RemoveCleaner ()
		{
			// Removes the oldest cleaner and does nothing when the list is empty.
			if (cleaners.Count > 0)
				cleaners.RemoveAt (0);
		}
		
		void AddCleaner ()
		{
			// Assigning image directly skips Load, so origin stays zero and the texture is drawn
			// from its top-left corner at position.
			Sprite newSprite = new Sprite (Content, spriteBatch);
			newSprite.image = circleImage;
			// Random.Next excludes its upper bound, so x falls in 0 to 759 and y in 0 to 449.
			newSprite.position = new Vector2(rand.Next (0, 800-40), rand.Next(0, 480-30));
			cleaners.Add (newSprite);
		}
		
		void AddTrash ()
		{
			Sprite newSprite = new Sprite (Content, spriteBatch);
			newSprite.image = trashImage;
			newSprite.position = new Vector2(rand.Next (0, 800-40), rand.Next(0, 480-30));
			trash.Add (newSprite);
		}
		
		int FindNearestTrash (Vector2 pos)
		{
			int closest = -1;
			// 9999 exceeds any distance on an 800 by 480 screen, so the first trash always becomes
			// the initial closest.
			float distance = 9999;
			if (trash.Count == 0)
				return -1;
			for (int i = 0; i < trash.Count; i++) {
				float tmp = Distance (pos, trash[i].position);
				if (tmp < distance) {
					distance = tmp;
					closest = i;
				}
			}
			return closest;
		}
		
		void CollectTrash (Vector2 pos)
		{
			if (trash.Count == 0)
				return;
			for (int i = 0; i < trash.Count; i++) {
				// Only the first trash in list order within 8 pixels is removed per call, scoring
				// one point.
				if (Distance(pos, trash[i].position) < 8) {
					score++;
					trash.RemoveAt (i);
					return;
				}
			}
		}
		
		float Distance (Vector2 A, Vector2 B)
		{
			double x = A.X - B.X;
			double y = A.Y - B.Y;
			// Euclidean distance, for example (0,0) to (3,4) gives 5.
			double distance = Math.Sqrt (Math.Pow (x, 2) + Math.Pow (y, 2));
			return (float)distance;
		}
		
		float TargetAngle (Vector2 p1, Vector2 p2) 
		{
			return TargetAngle (p1.X, p1.Y, p2.X, p2.Y);
		}
		
		float TargetAngle (double x1, double y1, double x2, double y2) 
		{
			double x = x2 - x1;
			double y = y2 - y1;
			// Atan2 gives radians measured from the positive x axis, with y growing downward on
			// screen.
			return (float)Math.Atan2 (y, x);
		}
				
		Vector2 Velocity (float angle, float acceleration)
		{
			// Angle 0 with 2.0 gives (2, 0); angle pi/2 gives (0, 2), straight down.
			double x = Math.Cos(angle) * acceleration;
			double y = Math.Sin(angle) * acceleration;
			return new Vector2 ((float)x, (float)y);
		}
    }

}
