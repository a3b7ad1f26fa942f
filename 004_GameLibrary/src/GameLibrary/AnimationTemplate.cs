/*
 * An empty Animation subclass whose Update hides the base method instead of overriding it.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class AnimationTemplate : Animation
    {
        public AnimationTemplate()
        {

        }

        public new void Update()
        {

        }

    }
}
