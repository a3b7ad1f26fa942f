using Microsoft.Xna.Framework;

namespace GameLibrary
{
    /// <summary>
    /// Adds fixed per-channel steps to the colour each call and stops for good once any channel
    /// leaves 0..255.
    /// </summary>
    public class CycleColor : Animation
    {
        public int red;
        public int green;
        public int blue;
        public int alpha;

        public CycleColor(int red, int green, int blue, int alpha)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
            this.alpha = alpha;

            //Required final state change
            animating = true;
        }

        public override Color ModifyColor(Color original)
        {
            //Decalre color variables
            Color myColor = original;
            int myRed, myGreen, myBlue, myAlpha;

            //If animating is true only seek to change color
            if (animating)
            {
                myRed = original.R + red;
                myGreen = original.G + green;
                myBlue = original.B + blue;
                myAlpha = original.A + alpha;

                //If the new color is out of bounds, disable animation
                if ((myRed < 0 || myRed > 255) ||
                    (myGreen < 0 || myGreen > 255) ||
                    (myBlue < 0 || myBlue > 255) ||
                    (myAlpha < 0 || myAlpha > 255))
                {
                    // The out-of-range colour is still returned this call; the Color constructor
                    // clamps it, e.g. 250 + 10 shows as 255.
                    animating = false;
                }

                //Set the new color
                myColor = new Color(myRed, myGreen, myBlue, myAlpha);
            }

            return myColor;

        }

    }
}
