/*
 * Steps each color channel by a fixed amount on every ModifyColor call. When a channel passes its
 * min or max, it is clamped there and its step changes sign, so the color swings between the
 * bounds. CycleColor stops at the edge instead. The step fields inherited from CycleColor are
 * flipped in place, so the direction is state carried between calls. Any sprites sharing one
 * instance also share that direction. Nothing here clears animating, so the bounce never ends by
 * itself.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class CycleColorBounce : CycleColor
    {
        public int rmin, rmax;
        public int gmin, gmax;
        public int bmin, bmax;
        public int amin, amax;

        public CycleColorBounce(int red, int green, int blue, int alpha) : base(red, green, blue, alpha)
        {
            //Initialize all the variables to default RGBA values
            rmin = gmin = bmin = amin = 0;
            // These defaults span the full byte range, so a channel only bounces at 0 or 255
            // unless the caller narrows its bounds.
            rmax = gmax = bmax = amax = 255;
        }

        public override Color ModifyColor(Color original)
        {
            //Decalre color variables
            Color myColor = original;
            int myRed, myGreen, myBlue, myAlpha;

            //Only animate if the flag is true
            if (animating)
            {
                //Calculate new color variables
                myRed = original.R + red;
                myGreen = original.G + green;
                myBlue = original.B + blue;
                myAlpha = original.A + alpha;

                // For example, with a red step of -5, rmin 100 and R at 102, the sum is 97. It is
                // clamped to 100, the step becomes +5, and the next call gives 105.
                if (myRed < rmin)
                {
                    myRed = rmin;
                    red *= -1;
                }
                else if (myRed > rmax)
                {
                    myRed = rmax;
                    red *= -1;
                }

                if (myGreen < gmin)
                {
                    myGreen = gmin;
                    green *= -1;
                }
                else if (myGreen > gmax)
                {
                    myGreen = gmax;
                    green *= -1;
                }

                if (myBlue < bmin)
                {
                    myBlue = bmin;
                    blue *= -1;
                }
                else if (myBlue > bmax)
                {
                    myBlue = bmax;
                    blue *= -1;
                }

                if (myAlpha < amin)
                {
                    myAlpha = amin;
                    alpha *= -1;
                }
                else if (myAlpha > amax)
                {
                    myAlpha = amax;
                    alpha *= -1;
                }

                //Set the new color
                myColor = new Color(myRed, myGreen, myBlue, myAlpha);
            }
            
            return myColor;

        }

    }
}
