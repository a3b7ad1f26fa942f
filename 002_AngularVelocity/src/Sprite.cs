/*
 * Holds a texture with its position, rotation, scale and tint, and draws it through the
 * SpriteBatch passed in, loading the texture through the given ContentManager. Load must succeed
 * before Draw, since the image starts out null. Move and Rotate add the linear and angular
 * velocities once per call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Angular_Velocity
{
    public class Sprite
    {
        private ContentManager p_content;
        private SpriteBatch p_spriteBatch;


        // image
        public Texture2D image;

        // physical
        public Vector2 position, velocityLinear;
        public Color color;
        public float rotation, velocityAngular;
        public Vector2 scaleV;
        public Vector2 origin;

        // utility
        public bool alive;
        public bool visible;

        public Sprite(ContentManager content, SpriteBatch spriteBatch)
        {
            p_content = content;
            p_spriteBatch = spriteBatch;

            image = null;

            position = Vector2.Zero;
            velocityLinear = Vector2.Zero;
            color = Color.White;
            rotation = 0f;
            velocityAngular = 0f;
            scaleV = new Vector2(1f);
            origin = Vector2.Zero;

            alive = true;
            visible = true;
        }

        /// <summary>
        /// Setting scale writes both axes; reading it returns only X.
        /// </summary>
        public float scale
        {
            set
            {
                scaleV.X = value;
                scaleV.Y = value;
            }
            get
            {
                return scaleV.X;
            }
        }

        public bool Load(string assetName)
        {
            try
            {
                image = p_content.Load<Texture2D>(assetName);
                // Puts the pivot at the texture's centre, so rotation and scaling happen around
                // it; integer division makes a 65-pixel width give 32.
                origin = new Vector2(image.Width / 2, image.Height / 2);
            }
            catch (Exception)
            {
                // Any load error yields false and leaves image unchanged.
                return false;
            }

            return true;
        }

        public void Draw()
        {
            p_spriteBatch.Draw(image, position, null, color, rotation,
                origin, scaleV, SpriteEffects.None, 0);
        }

        public void Move()
        {
            position += velocityLinear;
        }

        public void Rotate()
        {
            rotation += velocityAngular;

            // Keeps rotation near 0 to 2π; for example, 6.4 becomes about 0.117.
            if (rotation > MathHelper.TwoPi)
                rotation -= MathHelper.TwoPi;
            else if (rotation < 0)
                rotation += MathHelper.TwoPi;
        }
    }
}
