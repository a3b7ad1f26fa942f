/*
 * A sprite that loads the button texture, draws a text label centered on its position and reports
 * whether a point falls within its scaled boundary.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using GameLibrary;

namespace Project
{
	public class Button : Sprite
	{
		public string text;
		private SpriteBatch p_spriteBatch;
		private SpriteFont p_font;

		public Button (ContentManager content, SpriteBatch spriteBatch, SpriteFont font) : base(content, spriteBatch)
		{
			p_spriteBatch = spriteBatch;
			p_font = font;

			this.Load ("button");
			text = "";

			color = Color.LightGreen;
		}

		public void Draw ()
		{
			base.Draw ();

			Vector2 size = p_font.MeasureString (text);
			Vector2 pos = this.position;
			// Subtracting half the measured string size centers the label on position, which is
			// also the sprite's pivot.
			pos.X -= size.X / 2;
			pos.Y -= size.Y / 2;

			p_spriteBatch.DrawString (p_font, text, pos, color);
		}

		public bool Tapped (Vector2 pos)
		{
			Rectangle cursor = new Rectangle((int) pos.X, (int) pos.Y, 1, 1);

			return this.Boundary().Intersects(cursor);
		}
	}
}
