/*
 * Draws a sprite-backed button with its label centred on its position, and reports whether a tap
 * point falls inside its collision rectangle.
 */
using System;
using GameLibrary;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Entity_Grouping_Demo
{
	public class Button : Sprite	
	{
		public string text;
		private SpriteBatch p_spriteBatch;
		private SpriteFont p_font;
		
		public Button (ContentManager content, SpriteBatch spriteBatch, SpriteFont font) : base (content, spriteBatch)
		{
			p_spriteBatch = spriteBatch;
			p_font = font;
			Load ("button");
			text = "";
			color = Color.LightGreen;
		}
		
		new public void Draw ()
		{
			base.Draw ();
			Vector2 size = p_font.MeasureString (text);
			Vector2 pos = position;
			// Shifts the text by half its measured size, so a label 20 by 10 pixels wide starts 10
			// left and 5 above the centre.
			pos.X = pos.X - size.X / 2.0f;
			pos.Y = pos.Y - size.Y / 2.0f;
			p_spriteBatch.DrawString (p_font, text, pos, color);
		}
		
		public Boolean Tapped (Vector2 pos)
		{
			// A 1 by 1 rectangle at the tap point lets the point test reuse the sprite's rectangle
			// intersection.
			Rectangle tapRect = new Rectangle ((int)pos.X, (int)pos.Y, 1, 1);
			return (Boundary ().Intersects (tapRect));
		}
	}
}
