using GameLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;

namespace Bounding_Box_Collision
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
		const float SHIP_VEL = 1.5f;
		const float SHIP_ACCEL = 0.2f;
		const float ESCAPE_VEL = 2.5f;
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
		Random rand = null;
		Viewport screen;
		Microsoft.Xna.Framework.Graphics.SpriteFont font;

		Sprite[] asteroids = null;
		Sprite ship = null;
		int collisions = 0;
		int escapes = 0;
		int kills = 0;

		int hit = 0;
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
			// 333333 ticks is about 33.3 ms, roughly 30 updates per second.
			TargetElapsedTime = System.TimeSpan.FromTicks(333333);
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
			rand = new Random();
			font = Content.Load<SpriteFont>("WascoSans");
			asteroids = new Sprite[4];
			for (int i=0; i<4; i++)
			{
				asteroids[i] = new Sprite(Content, spriteBatch);
				asteroids[i].Load("asteroid");
				// Asteroids sit in fixed rows 90 pixels apart: 90, 180, 270, 360.
				asteroids[i].position.Y = (i+1)*90;
				asteroids[i].position.X = rand.Next(0,760);
				int lim = rand.Next(2,12);
				// Speed is a random fraction of a random cap from 2 to 11, so it falls in [0, 11)
				// pixels per frame; asteroids only drift right.
				asteroids[i].velocityLinear.X = (float)(lim*rand.NextDouble());
			}
			ship = new Sprite(Content, spriteBatch);
			ship.Load("ship");
			ship.position = new Vector2(390,screen.Height);
			// SHIP_ACCEL doubles as the ship's scale factor here, so changing it alters both
			// acceleration and size.
			ship.scale = SHIP_ACCEL;
			ship.velocityLinear.Y = -SHIP_VEL;
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
			// For Mobile devices, this logic will close the Game when the Back button is pressed
			GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
			if (gamePadState.Buttons.Back == ButtonState.Pressed)
			{
				Exit();
			}
			foreach (Sprite ast in asteroids)
			{
				ast.Move();
				// Wraps once the sprite is a full image width off either edge, so it reappears on
				// the other side.
				if (ast.position.X < -ast.image.Width) ast.position.X = screen.Width;
				else if (ast.position.X > screen.Width) ast.position.X = -ast.image.Width;
			}
			ship.Move();
			// Leaving the top counts as an escape and restarts the ship at the bottom.
			if (ship.position.Y < 0)
			{
				ship.position.Y = screen.Height;
				escapes++;
			}
			foreach (Sprite ast in asteroids)
			{
				// Every overlapping asteroid in one frame adds to both counters, so one pass can
				// count several hits.
				if (RadialCollision(ship,ast))
				{
					EvasiveManeuver(ast);
					collisions++;
					hit++;
				}
			}
			
			
			// Eases the vertical speed toward -SHIP_VEL by SHIP_ACCEL per frame from either side,
			// clamped so it never overshoots; a dodge speed of ±3.75 returns to -1.5 after several
			// frames.
			if (ship.velocityLinear.Y >= -SHIP_VEL)
			{
				ship.velocityLinear.Y -= SHIP_ACCEL;
				if (ship.velocityLinear.Y < -SHIP_VEL) ship.velocityLinear.Y = -SHIP_VEL;
			}
			else if (ship.velocityLinear.Y < SHIP_VEL)
			{
				ship.velocityLinear.Y += SHIP_ACCEL;
				if (ship.velocityLinear.Y > -SHIP_VEL) ship.velocityLinear.Y = -SHIP_VEL;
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

			foreach (Sprite ast in asteroids)
			{
				ast.Draw();
				// The red tint set by EvasiveManeuver lasts one drawn frame, then is cleared.
				ast.color = Color.White;
			}
			ship.Draw();
			string text = "Intersections:" + collisions;
			spriteBatch.DrawString(font,text,new Vector2(600,0),Color.White);
			text = "Kills:" + kills;
			spriteBatch.DrawString(font,text,new Vector2(600,25),Color.White);
			text = "Escapes:" + escapes;
			spriteBatch.DrawString(font,text,new Vector2(600,50),Color.White);
			// Equals 100 − 100·kills/collisions in form. With 10 intersections and 2 kills: 100 −
			// 100/5 = 80. With no kills the division gives infinity and shows 100; before any
			// collision it shows 100 as well.
			float score = collisions == 0 ? 100 : 100-((100.0f/((float)collisions/kills)));
			text = "Survival:" + score.ToString("N2") + "%";
			spriteBatch.DrawString(font,text,new Vector2(600,75),Color.White);

			spriteBatch.DrawString(font, ship.ToString(), new Vector2(0,0), Color.White);

			spriteBatch.End();
            base.Draw(gameTime);
        }

		/// <summary>
		/// Probes four rectangles, each the ship's boundary shifted one ship size up, down, left or
		/// right. Only the first probe that touches the asteroid sets the vertical speed; the
		/// checks run in that order.
		/// </summary>
		void EvasiveManeuver(Sprite ast)
		{
			ast.color = Color.Red;
			// Full scaled size used as the shift distance for each probe.
			int width = (int)(ship.image.Width*ship.scale);
			int height = (int)(ship.image.Height*ship.scale);
			Rectangle[] detectors = new Rectangle[4];
			detectors[0] = ship.Boundary();
			detectors[0].Y -= height;
			detectors[1] = ship.Boundary();
			detectors[1].Y += height;
			detectors[2] = ship.Boundary();
			detectors[2].X -= width;
			detectors[3] = ship.Boundary();
			detectors[3].X += width;
			if (detectors[0].Intersects(ast.Boundary()))
				ship.velocityLinear.Y = ESCAPE_VEL * 1.5f;
			else if (detectors[1].Intersects(ast.Boundary()))
				ship.velocityLinear.Y = -ESCAPE_VEL * 1.5f;
			else if (detectors[2].Intersects(ast.Boundary()))
				ship.velocityLinear.Y = -ESCAPE_VEL * 1.5f;
			else if (detectors[3].Intersects(ast.Boundary()))
				ship.velocityLinear.Y = -ESCAPE_VEL * 1.5f;
			// A hit is a kill only when the asteroid reaches the boundary shrunk by a quarter on
			// each side, leaving the centre half of each dimension, e.g. 12x12 becomes 6x6.
			Rectangle smaller = ship.Boundary();
			int dx = smaller.Width/4;
			int dy = smaller.Height/4;
			smaller.Inflate(-dx,-dy);
			if (smaller.Intersects(ast.Boundary())) kills++;
		}

		bool BoundaryCollision(Rectangle A, Rectangle B)
		{
			return A.Intersects(B);
		}

		bool RadialCollision(Sprite A, Sprite B)
		{
			// Radii use unscaled texture widths, so the detection range ignores the ship's scale
			// and counts near misses, not only contact.
			float radius1 = A.image.Width / 2;
			float radius2 = B.image.Width / 2;
			return RadialCollision(A.position,B.position,radius1,radius2);
		}

		bool RadialCollision(Vector2 A, Vector2 B, float radius1, float radius2)
		{
			double A_B_X = A.X - B.X;
			double A_B_Y = A.Y - B.Y;
			double distance = Math.Sqrt(Math.Pow(A_B_X,2)+Math.Pow(A_B_Y,2));
			// Strictly less, so circles that exactly touch do not count.
			return distance < (radius1+radius2);
		}

		float TargetAngle(Vector2 p1, Vector2 p2)
		{
			return TargetAngle(p1.X, p1.Y, p2.X, p2.Y);
		}

		/// <summary>
		/// Angle from p1 to p2 in radians, in (−π, π]; with screen Y down, positive angles point
		/// below p1.
		/// </summary>
		float TargetAngle(double x1, double y1, double x2, double y2)
		{
			double x = x2 - x1;
			double y = y2 - y1;
			double angle = Math.Atan2(y,x);
			return (float)angle;
		}
    }
}
