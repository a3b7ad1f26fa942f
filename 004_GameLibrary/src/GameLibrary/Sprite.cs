/*
 * Holds a textured sprite's drawing state in public fields and draws it through the SpriteBatch
 * passed in at construction. Each frame, a caller steps it with Move and Rotate and lets Animate
 * apply the attached Animation's color change. The caller then calls Draw, which must fall between
 * that batch's Begin and End. Draw, Boundary and ToString all read image, which starts null, so it
 * must be set by Load or assigned before they run.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace GameLibrary
{
    public class Sprite
    {
        //Engine variable
        private ContentManager p_content;
        private SpriteBatch p_spriteBatch;

        //Drawing variables 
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
        private Animation p_animation;


        //Constructor (other methodss)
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
            // Scale of 1 on both axes draws the texture at its own pixel size.
            scaleV = new Vector2(1);
            origin = Vector2.Zero;
            alive = true;
            visible = true;

            p_animation = null;
        }

        /// <summary>
        /// Sets the object to the animation specified
        /// </summary>
        /// <param name="animation">the animation to be stored</param>
        public void SetAnimation(Animation animation)
        {
            // Replaces any earlier animation, and null turns animation off. The object is held by
            // reference, so later changes to its fields take effect on this sprite.
            p_animation = animation;
        }

        /// <summary>
        /// Setting scale writes the same value to both axes, but reading it returns only X.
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

        /// <summary>
        /// Returns false instead of throwing if the asset cannot be loaded. In that case image and
        /// origin keep their previous values.
        /// </summary>
        public bool Load(string assetName)
        {
            try
            {
                image = p_content.Load<Texture2D>(assetName);
                // Puts the pivot at the texture centre, so rotation and scale act around the
                // centre. With integer division, a 65-pixel width gives 32.
                origin = new Vector2(image.Width/2, image.Height/2);

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public void Draw()
        {
            p_spriteBatch.Draw(image, position, null, color, rotation, origin, scaleV, SpriteEffects.None, 0);
        }

        public void Move()
        {
            // Velocity is added once per call, not scaled by elapsed time, so speed depends on how
            // often Move runs.
            position += velocityLinear;
        }

        public void Rotate()
        {
            // Adds or removes one full turn per call. For example, 6.2 plus a 0.2 step gives 6.4,
            // which wraps to about 0.117.
            if (velocityAngular != 0)
            {
                rotation += velocityAngular;


                if (rotation > Math.PI * 2)
                {
                    rotation -= MathHelper.TwoPi;
                }
                else if (rotation < 0)
                {
                    rotation += MathHelper.TwoPi;
                }
            }
        }

        public Rectangle Boundary()
        {
            // Halves before scaling. A 128-pixel texture at scale 1.5 gives 96, so the rectangle
            // starts 96 left of position and is 192 wide. Rotation and origin are ignored, so the
            // box assumes a centred pivot.
            int width = (int)(image.Width / 2 * scaleV.X);
            int height = (int)(image.Height / 2 * scaleV.Y);

            return new Rectangle((int)position.X - width,
                                 (int)position.Y - height,
                                 width * 2, height * 2);
        }

        public override string ToString()
        {
            string output = "Texture {W:" + image.Width + " H:" + image.Height + "}\n" +
                            "Position {X:" + position.X.ToString("N2") + " Y:" + position.Y.ToString("N2") + "}\n" +
                            "Lin Vel " + velocityLinear.ToString() + "\n" +
                            "Ang Vel {" + velocityAngular.ToString("N2") + "}\n" +
                            "Scaling " + scaleV.ToString() + "\n" +
                            "Rotation " + rotation.ToString() + "\n" +
                            "Pivot " + origin.ToString() + "\n";

            Rectangle bound = this.Boundary();

            output += "Boundary {X:" + bound.X + " Y:" + bound.Y + " W:" + bound.Width + " H:" + bound.Height + "}\n";
            return output;
        }

        /// <summary>
        /// Only color is driven here; the position, rotation and scale hooks on Animation are never
        /// called. Once the animation clears animating, the sprite keeps its last color.
        /// </summary>
        public void Animate()
        {
            if (p_animation != null)
            {
                if (p_animation.animating)
                {
                    this.color = p_animation.ModifyColor(this.color);
                }
            }
        }

    }
}
