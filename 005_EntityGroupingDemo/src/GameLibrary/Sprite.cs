/*
 * Holds a texture with position, velocity, rotation, scale and tint, and draws itself through the
 * SpriteBatch passed in at construction. Move and Rotate apply their velocities one step per call,
 * Boundary gives a centred collision rectangle, and Load fetches a texture and centres the pivot
 * on it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameLibrary
{
    public class Sprite
    {
		private ContentManager p_content;
		private SpriteBatch p_spriteBatch;
    	public Texture2D image;
        public Vector2 position;
        public Vector2 velocityLinear;
        public Color color;
        public float rotation;
        public float velocityAngular;
        public Vector2 scaleV;
        public Vector2 origin;
		public bool alive;
		public bool visible;
		
		public Sprite (ContentManager content, SpriteBatch spriteBatch)
		{
			p_content = content;
			p_spriteBatch = spriteBatch;
				
			image = null;
			position = Vector2.Zero;
			velocityLinear = Vector2.Zero;
			color = Color.White;
			rotation = 0.0f;
			velocityAngular = 0.0f;
			scaleV = new Vector2 (1.0f);
			origin = Vector2.Zero;
				
			alive = true;
			visible = true;
		}
		
		public float scale {
			get {return scaleV.X;}
			// Setting scale writes both axes, and reading it returns only X.
			set {scaleV.X	= value; scaleV.Y = value;}
		}
		
        public bool Load(string assetName)
        {
			// Any load failure returns false and leaves image and origin as they were.
			try {
				image = p_content.Load<Texture2D> (assetName);
				origin = new Vector2 (image.Width / 2, image.Height / 2);
			} catch (Exception) {
				// File not found
				return false;
			}
			return true;
		}
		
		public void Draw ()
		{
			p_spriteBatch.Draw (
					image, 		// Texture 
					position,  	// Position
					null,      	// source Rectangle
					color,    	// Colour tint
					rotation,   // rotation
					origin,     // rotation point
					scaleV,     // Scaling
					SpriteEffects.None,	// Effects
					0			// Layer depth
				);
		}
		
		public void Move ()
		{
			position = position + velocityLinear;
		}
		
		public void Rotate ()
		{
			rotation = rotation + velocityAngular;
			// Wraps by one turn per call: 6.2 plus 0.2 gives 6.4, which becomes about 0.117.
			if (rotation > MathHelper.TwoPi) {
				rotation = rotation - MathHelper.TwoPi;
			} else if (rotation < 0) {
				rotation = MathHelper.TwoPi + rotation;
			}
		}
		
		public Rectangle Boundary ()
		{
			// Half-extents are truncated to whole pixels: a 40 by 30 image at scale 1 gives the
			// rectangle (x-20, y-15, 40, 30).
			int w = (int)((image.Width / 2) * scaleV.X);
			int h = (int)((image.Height / 2) * scaleV.Y);
			return new Rectangle ((int)position.X - w, (int)position.Y - h, w * 2, h * 2);
		}
		
		public override string ToString ()
		{
			// Requires a non-null image, as Boundary does.
			string debug = "Texture {W:" + image.Width + " H:" + image.Height + "}\n" +
							"Position {X:" + position.X.ToString("N2") + " Y:" + position.Y.ToString("N2") + "}\n" +
							"Lin Vel " + velocityLinear + "\n" +
							"Ang Vel {" + velocityAngular.ToString("N2") + "}\n" +
							"Scaling " + scaleV + "\n" +
							"Rotation " + rotation + "\n" +
							"Pivot " + origin + "\n";
			Rectangle b = Boundary();
			debug = debug + "Boundary {X:" + b.X + " Y:" + b.Y + " W:" + b.Width + " H:" + b.Height + "}\n";
			
			return debug;
		}

    }
}
