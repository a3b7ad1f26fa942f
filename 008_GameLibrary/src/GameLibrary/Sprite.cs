using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace GameLibrary
{
    /// <summary>
    /// Example 11-3. Sprite Class
    /// </summary>
    public class Sprite
    {
        private ContentManager p_content;
        private SpriteBatch p_spriteBatch;

        //member variables from chapters 9 - 11
        public Texture2D image;         //the bitmap image of the character
        /// <summary>
        /// The draw point; it is the centre only when origin is half the image size.
        /// </summary>
        public Vector2 position;        //the x and y location of the characters center
        public Vector2 velocityLinear;  //the change in x,y position
        public Color color;             //the overlay color

        public float rotation;          //the angle between the image's facing and the x
        public float velocityAngular;   //the turning velocity of the image

        /// <summary>
        /// Kept as a vector so X and Y can differ; the scale property sets both at once.
        /// </summary>
        public Vector2 scaleV;          //the scale of the image
        public Vector2 origin;          //the x,y location for the center of the image

        //extra capability
        public bool alive;              //in active use
        public bool visible;            //displayable

        private Animation p_animation;

        /// <summary>
        /// Example 9-7. Sprite constructor
        /// </summary>
        /// <param name="content"></param>
        /// <param name="spriteBatch"></param>
        public Sprite(ContentManager content, SpriteBatch spriteBatch)
        {
            p_content = content;
            p_spriteBatch = spriteBatch;
            // Draw and Boundary read image, so one of these must run first: Load, or setting image
            // directly.
            image = null;
            position = Vector2.Zero;
            velocityLinear = Vector2.Zero;
            color = Color.White;
            rotation = 0;
            velocityAngular = 0;
            // A scale of 1 on both axes draws the image at its own size.
            scaleV = new Vector2(1);
            origin = Vector2.Zero;
            alive = true;
            visible = true;
            p_animation = null;
        }

        public void SetAnimation(Animation animation)
        {
            p_animation = animation;
        }

        //example 9-14 - scaling
        public float scale
        {
            // Reads only X; if X and Y were set apart, this hides Y.
            get { return scaleV.X; }
            set
            {
                scaleV.X = value;
                scaleV.Y = value;
            }
        }

        /// <summary>
        /// Example 10-1. Loading an image.
        /// </summary>
        /// <param name="assetName">filename to the image</param>
        /// <returns></returns>
        public bool Load(String assetName)
        {
            try
            {
                image = p_content.Load<Texture2D>(assetName);
                // Integer division: a 127-wide image gives an origin X of 63.
                origin = new Vector2(image.Width / 2, image.Height / 2);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Example 10-2. Draw method
        /// </summary>
        public void Draw()
        {
            // A null source rectangle draws the whole texture; origin is the pivot for rotation
            // and scale.
            p_spriteBatch.Draw(image, position, null, color, rotation, origin, scaleV, SpriteEffects.None, 0.0f);
        }

        /// <summary>
        /// Example 10-5. Simple linear movement (velocity)
        /// position is altered by adding the velocity
        /// </summary>
        public void Move()
        {
            // Per-frame step with no time scaling, so speed depends on the update rate.
            position += velocityLinear;
        }

        /// <summary>
        /// Example 10-24. Simple angular movement (velocityAngular)
        /// direction of the trajected movement or axis of rotation
        /// </summary>
        public void Rotate()
        {
            if (velocityAngular != 0)
            {
                rotation += velocityAngular;
                // Keeps rotation in 0..2π after one step. This holds only while a single step is
                // smaller than 2π.
                if (rotation > 2 * MathHelper.Pi)
                {
                    rotation -= 2 * MathHelper.Pi;
                }
                else if (rotation < 0)
                {
                    rotation += 2 * MathHelper.Pi;
                }
            }
        }

        /// <summary>
        /// Example 11-16. Boundary Method
        /// </summary>
        /// <returns></returns>
        public Rectangle Boundary()
        {

            // Half-size first in integer math, then scaled: a 128 image at 1.5 gives 96, a box of
            // width 192.
            int width = (int)(image.Width / 2 * scaleV.X);
            int height = (int)(image.Height / 2 * scaleV.Y);

            // Centred on position whatever origin is set to.
            return new Rectangle((int)position.X - width, (int)position.Y - height, width * 2, height * 2);
        }

        /// <summary>
        /// Example 11-8. ToString for debugging
        /// </summary>
        /// <returns>the text describing the sprite</returns>
        public override String ToString()
        {
            // Calls Boundary and reads image, so image must be set.
            String text = "Texture {W:" + image.Width + " H:" + image.Height + "}\n";
            text += "Position {X:" + position.X.ToString("N2") + " Y:" + position.Y.ToString("N2") + "}\n";
            text += "Lin Vel " + velocityLinear + "\n";
            text += "Ang Vel {" + velocityAngular.ToString("N2") + "}\n";
            text += "Scaling " + scaleV + "\n";
            text += "Rotation " + rotation + "\n";
            text += "Pivot " + origin + "\n";

            Rectangle boundary = Boundary();
            text += "Boundary {X:" + boundary.X + " Y:" + boundary.Y + " W:" + boundary.Width + " H:" + boundary.Height + "}\n";

            return text;
        }

        public void Animate()
        {
            // With no animation, color keeps its last value.
            if (p_animation != null)
            {
                if (p_animation.animating)
                {
                    color = p_animation.ModifyColor(color);
                }
            }
        }
    }
}
