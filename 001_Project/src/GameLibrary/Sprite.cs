/*
 * Holds one drawable object's position, rotation, scale, tint and sheet-frame state and draws it
 * through a shared SpriteBatch. Each frame a caller moves, rotates and animates it with Move,
 * Rotate and an Animate overload, then calls Draw; Boundary gives the scaled, centered rectangle
 * used for hit tests. Setting size recenters origin, so rotation and scaling pivot on the image
 * center.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
	public class Sprite
	{
		private ContentManager p_content;
		private SpriteBatch p_spriteBatch;

		public Texture2D image;
		private Vector2 p_size;

		public Vector2 position;
		public Vector2 velocityLinear;

		public Color color;
		public float rotation;
		public float velocityAngular;

		public Vector2 scaleV;
		public Vector2 origin;

		public bool alive;
		public bool visible;

		public System.Collections.Generic.List<Animation> animations;

		public int columns;
		public int frame;
		public int totalFrames;
		public int frameDir;
		public float zindex;
		private double startTime;

		public Sprite(ContentManager content, SpriteBatch spriteBatch)
		{
			p_content = content;
			p_spriteBatch = spriteBatch;

			image = null;

			position = Vector2.Zero;
			velocityLinear = Vector2.Zero;

			color = Color.White;
			rotation = 0;
			velocityAngular = 0;

			scaleV = new Vector2(1);
			origin = Vector2.Zero;

			alive = true;
			visible = true;

			animations = new System.Collections.Generic.List<Animation>();

			size = Vector2.Zero;
			columns = 1;
			frame = 0;
			totalFrames = 1;
			frameDir = 1;
			startTime = 0;

			zindex = 0;
		}

		public float X
		{
			get { return position.X; }
			set { position.X = value; }
		}

		public float Y
		{
			get { return position.Y; }
			set { position.Y = value; }
		}

		/// <summary>
		/// Setting size also moves origin to the center, which Draw uses as pivot and Boundary
		/// assumes.
		/// </summary>
		public Vector2 size
		{
			get { return p_size;   }
			set { 
				p_size = value;
				origin = new Vector2(p_size.X/2, p_size.Y/2);
			}
		}

		public float scale
		{
			get { return scaleV.X;   }
			set { 
				scaleV.X = value;
				scaleV.Y = value;
			}
		}
		
		/// <summary>
		/// Load an image as the sprite texture/animation sheet
		/// </summary>
		/// <returns><c>true</c>, if was loaded, <c>false</c> otherwise.</returns>
		/// <param name="assetName">Asset name.</param>
		public bool Load(string assetName)
		{

			// Any load exception leaves image and size unchanged and reports false.
			try {
				image = p_content.Load<Texture2D>(assetName);
			}
			catch (Exception) {
				return false;
			}
			
			size = new Vector2(image.Width, image.Height);
			origin = new Vector2(image.Width/2, image.Height/2);
			
			return true;
		}

		/// <summary>
		/// Handle drawing the sprite
		/// </summary>
		public void Draw()
		{ 	

			if ( !visible ) return;
			
			//check if animated - draw frame relative to origin
			if (totalFrames > 1)
			{
				Rectangle sourceRect = new Rectangle ();
				// Frames are numbered row by row across the sheet: with columns 4 and 32×32 cells,
				// frame 5 is column 1, row 1, at (32, 32).
				sourceRect.X = (frame % columns) * (int)size.X;
				sourceRect.Y = (frame / columns) * (int)size.Y;
				sourceRect.Width = (int)size.X;
				sourceRect.Height = (int)size.Y;

				// This path scales both axes by the uniform scale, scaleV.X, rather than by
				// scaleV.
				p_spriteBatch.Draw (image, position, sourceRect, color, 
				                    rotation, origin, scale, SpriteEffects.None, zindex);

			}
			else
			{

				p_spriteBatch.Draw (image, position, null, color, 
				                    rotation, origin, scaleV, SpriteEffects.None, zindex);
			}

		}

		/// <summary>
		/// Handle sprite movement
		/// </summary>
		public void Move()
		{
			position += velocityLinear;
		}

		public void Rotate()
		{
			// Wraps at most once per call, which keeps rotation within 0 to 2π only while the
			// angular velocity is smaller than a full turn.
			if (velocityAngular != 0) {
				rotation += velocityAngular;

				if (rotation > 2 * Math.PI) {
					rotation -= MathHelper.TwoPi;
				}

				if (rotation < 0) {
					rotation = MathHelper.TwoPi + rotation;
				}
			}	
		}
		
		/*-----------------------------------------
		 * Collsions and boundaries 
		 -----------------------------------------*/
				
		public Rectangle Boundary()
		{
			// Half-extents are scaled per axis, giving a rectangle centered on position: size
			// 64×32 at scale 2 and (100, 100) yields X 36, Y 68, W 128, H 64.
			int w = (int)((size.X/2.0f) * scaleV.X);
			int h = (int)((size.Y/2.0f) * scaleV.Y);
			
			return new Rectangle((int)position.X - w,
			                     (int)position.Y - h,
			                     w * 2,
			                     h * 2);
		}
		
		public override string ToString ()
		{
			// Reads image dimensions, so it needs a loaded image.
			string output = "Texture {W:" + image.Width +
							" H:" + image.Height +
							"}\nPosition {X:" + position.X.ToString("N2") +
							" Y:" + position.Y.ToString("N2") +
							"}\nLin Vel " + velocityLinear +
							"\nAng Vel {" + velocityAngular.ToString("N2") +
							"}\nScaling " + scaleV +
							"\nRotation " + rotation +
							"\nPivot " + origin +
							"\n";
			Rectangle b = Boundary ();
			output += "Boundary {X:" + b.X + " Y:" + b.Y + " W:" + b.Width + " H:" + b.Height + "}\n";

			return output;

		}
		
		/// <summary>
		/// Use the animation system to animate
		/// </summary>
		public void Animate()
		{
			// Each active animation receives the values left by the one before it. The first
			// finished animation found is removed and the method returns at once, so the foreach
			// never continues over the changed list; animations after it skip this call.
			if (animations.Count == 0) return;

			foreach (Animation ani in animations) 
			{
				if (ani.animating)
				{
					color = ani.ModifyColor(color);
					position = ani.ModifyPosition(position);
					rotation = ani.ModifyRotation(rotation);
					scaleV = ani.ModifyScale(scaleV);
					frame = ani.ModifyFrame(frame);

				}
				else {
					animations.Remove(ani);
					return;
				}
			}
		}

		/// <summary>
		/// Handles animation using clock timing
		/// </summary>
		/// <param name="elapsedTime">Elapsed time.</param>
		public void Animate(double elapsedTime)
		{
			// Loops the whole sheet, using 30 as the threshold in the same time units as
			// elapsedTime.
			Animate(0, totalFrames - 1, elapsedTime, 30);
		}

		/// <summary>
		/// Handles animation using clock timing
		/// </summary>
		/// <param name="startFrame">Start frame.</param>
		/// <param name="endFrame">End frame.</param>
		/// <param name="elapsedTime">Elapsed Time.</param>
		/// <param name="speed">Speed.</param>
		public void Animate(int startFrame, int endFrame, double elapsedTime, double speed)
		{
			if(totalFrames <=1 ) return;

			// Time accumulates until it exceeds speed, then resets to zero, discarding any
			// overshoot, and the frame advances, wrapping from past endFrame back to startFrame.
			startTime += elapsedTime;

			if (startTime > speed) {
				startTime = 0;
				if (++frame > endFrame)
				{
					frame = startFrame;
				}
			}
		}

	}
}
