/*
 * Holds one texture with a position, a per-update velocity and a tint, and draws through the
 * ContentManager and SpriteBatch the caller supplies. The image field starts null, so Load must
 * succeed before Draw is called.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Sprite_Movement
{
    public class Sprite
    {
        private ContentManager p_content;
        private SpriteBatch p_spriteBatch;

        public Texture2D image;
        public Vector2 position;
        public Vector2 velocity;
        public Color color;

        public Sprite(ContentManager content, SpriteBatch spriteBatch)
        {
            p_content = content;
            p_spriteBatch = spriteBatch;
            image = null;
            position = Vector2.Zero;
            color = Color.White;
        }

        public bool Load(string assetName)
        {
            // If content loading throws, the method returns false instead of passing the exception
            // on, and image keeps its previous value.
            try
            {
                image = p_content.Load<Texture2D>(assetName);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        public void Draw()
        {
            p_spriteBatch.Draw(image, position, color);
        }

        public void Move()
        {
            // The velocity is measured in pixels per update, so the sprite's speed on screen
            // depends on the game's update rate.
            position += velocity;
        }
    }
}
