/*
 * Keeps a texture together with its position, velocity, rotation and scale, and draws it through a
 * shared SpriteBatch. Load must succeed before Draw, Boundary or ToString are called, because they
 * all read image. Move and Rotate advance the state by one fixed step per call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace GameLibrary
{
    public class Sprite
    {
        ContentManager p_content = null;
        SpriteBatch p_spriteBatch = null;

        public Texture2D image = null;

        public Vector2 position = Vector2.Zero;
        public Vector2 velocityLinear = Vector2.Zero;
        public Color color = Color.White;

        public float rotation = 0.0f;
        public float velocityAngular = 0.0f;

        public Vector2 scaleV = new Vector2(1.0f);
        public Vector2 origin = Vector2.Zero;

        public bool alive = true;
        public bool visible = true;

        public Sprite(ContentManager content, SpriteBatch spriteBatch)
        {
            p_content = content;
            p_spriteBatch = spriteBatch;
        }

        /// <summary>
        /// Setting scale writes both axes of scaleV, but reading it returns only scaleV.X.
        /// </summary>
        public float scale
        {
            get { return scaleV.X; }
            set
            {
                scaleV.X = value;
                scaleV.Y = value;
            }
        }

        public bool Load(string assetName)
        {
            try
            {
                image = p_content.Load<Texture2D>(assetName);
                // Putting the origin at the texture centre makes position the sprite's centre for
                // drawing and for Boundary. Integer division rounds down, so a width of 33 gives
                // 16.
                origin = new Vector2(image.Width / 2, image.Height / 2);
            }
            catch (Exception)
            {
                // On failure the method returns false and leaves image unchanged, which is null if
                // no earlier load succeeded.
                return false;
            }
            return true;
        }

        public void Draw()
        {
            p_spriteBatch.Draw(image, position, null, color, rotation, origin, scaleV, SpriteEffects.None, 0.0f);
        }

        public void Move()
        {
            // The step is per call and is not scaled by elapsed time.
            position += velocityLinear;
        }

        public void Rotate()
        {
            rotation += velocityAngular;
            // A single wrap keeps rotation within 0 to 2π as long as the size of velocityAngular
            // is at most 2π.
            if (rotation > Math.PI * 2) rotation -= MathHelper.TwoPi;
            else if (rotation < 0) rotation = MathHelper.TwoPi + rotation;
        }

        public Rectangle Boundary()
        {
            // Half the texture size is truncated before scaling. For example, a width of 64 at
            // scale 0.2 gives 32·0.2 = 6.4, which becomes 6, so the box is 12 wide and centred on
            // position. Rotation is ignored.
            int width = (int)(image.Width / 2 * scaleV.X);
            int height = (int)(image.Height / 2 * scaleV.Y);
            return new Rectangle((int)position.X - width, (int)position.Y - height, width*2, height*2);
        }

        public override string ToString()
        {
            string text = "Texture {W:" + image.Width + " H:" + image.Height + "}\n";
            text += "Position {X:" + position.X.ToString("N2") + " Y:" + position.Y.ToString("N2") + "}\n";
            text += "Lin Vel " + velocityLinear + "\nAng Vel {" + velocityAngular.ToString("N2") + "}\nScaling ";
            text += scaleV + "\nRotation " + rotation + "\nPivot " + origin + "\n";
            Rectangle boundary = Boundary();
            text += "Boundary {X:" + boundary.X + " Y:" + boundary.Y + " W:" + boundary.Width + " H:" + boundary.Height + "}\n";
            return text;
        }
    }
}
