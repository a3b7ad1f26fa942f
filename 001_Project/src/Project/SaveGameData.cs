/*
 * Name and score that Game1 serializes to XML; loading without a saved file yields null Name and
 * zero Score.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Project
{
	public struct SaveGameData
	{
        public string Name;
		public int Score;
	}
}
