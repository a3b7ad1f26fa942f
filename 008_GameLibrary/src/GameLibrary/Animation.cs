/*
 * Defines color effects that a Sprite applies once per frame, each taking the sprite's current
 * color and returning a new one. The base Animation returns every input unchanged, and its
 * subclasses override only ModifyColor. SolidColor replaces the color outright. CycleColor adds a
 * fixed step to each channel and stops for good once any channel leaves 0 to 255. CycleColorBounce
 * instead clamps to per-channel limits and reverses that channel's step, so it never stops.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class Animation
    {
        /// <summary>
        /// Sprite.Animate calls ModifyColor only while this is true; the base constructor leaves it
        /// false and each subclass sets it true.
        /// </summary>
        public bool animating;

        public Animation()
        {
            animating = false;
        }

        public virtual void Update() { }
        public virtual Color ModifyColor(Color original) { return original; }
        public virtual Vector2 ModifyPosition(Vector2 original) { return original; }
        public virtual float ModifyRotation(float original) { return original; }
        public virtual float ModifyScale(float original) { return original; }

    }

    public class SolidColor : Animation
    {
        public Color color;

        public SolidColor(Color color) :base()
        {
            this.color = color;
            animating = true;
        }

        public override Color ModifyColor(Color original) {

            return color;
        }
    }

    public class CycleColor : Animation
    {
        public int red, green, blue, alpha;

        public CycleColor(int red, int green, int blue, int alpha):base()
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
            this.alpha = alpha;
            animating = true;
        }

        public override Color ModifyColor(Color original)
        {
            Color output = original;
            if (animating)
            {
                int r = original.R + red;
                int g = original.G + green;
                int b = original.B + blue;
                int a = original.A + alpha;

                // Any one channel leaving range ends the cycle, but the out-of-range sums are
                // still passed to the Color on this final call.
                if (r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255 || a > 255 || a < 0)
                {
                    animating = false;
                }

                output = new Color(r,g,b,a);
            }

            return output;
        }
    }

    public class CycleColorBounce: CycleColor
    {
        /// <summary>
        /// Public limits default to the full 0 to 255 range and may be narrowed after construction.
        /// </summary>
        public int rmin, rmax;
        public int gmin, gmax;
        public int bmin, bmax;
        public int amin, amax;

        public CycleColorBounce(int red, int green, int blue, int alpha):base(red,green,blue,alpha)
        {
            rmin = gmin = bmin = amin = 0;
            rmax = gmax = bmax = amax = 255;
        }

        public override Color ModifyColor(Color original)
        {
            Color output = original;
            if (animating)
            {
                int r = original.R + red;
                int g = original.G + green;
                int b = original.B + blue;
                int a = original.A + alpha;

                // Example: R 250 with red 10 gives 260, which is clamped to rmax 255 and flips red
                // to -10, so the next call yields 245.
                if (r < rmin)
                {
                    r = rmin;
                    red *= -1;
                }
                else if (r > rmax)
                {
                    r = rmax;
                    red *= -1;
                }
                if (g < gmin)
                {
                    g = gmin;
                    green *= -1;
                }
                else if (g > gmax)
                {
                    g = gmax;
                    green *= -1;
                }
                if (b < bmin)
                {
                    b = bmin;
                    blue *= -1;
                }
                else if (b > bmax)
                {
                    b = bmax;
                    blue *= -1;
                }
                if (a < amin)
                {
                    a = amin;
                    alpha *= -1;
                }
                else if (a > amax)
                {
                    a = amax;
                    alpha *= -1;
                }

                output = new Color(r, g, b, a);
            }

            return output;
        }
    }
}
