/*
 * Defines the default animation, which leaves a sprite's color, position, rotation and scale
 * unchanged; subclasses override only the Modify methods they need. Sprite.Animate checks
 * animating first, then passes the sprite's color through ModifyColor.
 */
using Microsoft.Xna.Framework;

namespace GameLibrary
{
    public class Animation
    {
        //Internal variable to store if the instance is animating
        public bool animating;

        public Animation()
        {
            // A plain Animation stays idle, so Sprite.Animate skips it; CycleColor sets this to
            // true in its constructor.
            animating = false;
        }

        public virtual void Update()
        {
              
        }

        public virtual Color ModifyColor(Color original)
        {
            return original;
        }

        public virtual Vector2 ModifyPosition(Vector2 original)
        {
            return original;
        }

        public virtual float ModifyRotation(float original)
        {
            return original;
        }

        public virtual float ModifyScale(float original)
        {
            return original;
        }

    }
}
