/*
 * Per-frame effects a sprite applies to itself: each receives the sprite's current color,
 * position, rotation, scale and frame and returns a replacement, and Sprite.Animate chains them in
 * list order. The base class passes every value through, so subclasses override only what they
 * change, keep their progress in their own fields and signal completion by clearing animating.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace GameLibrary
{
	/*-------------------------------------------
	 * Animation: base class to derive from
	 ------------------------------------------*/
	public class Animation
	{
		/// <summary>
		/// Sprite.Animate applies the effect only while this is true and removes it once it is
		/// false, so subclasses set it on construction.
		/// </summary>
		public bool animating;
		
		public Animation ()
		{
			animating = false;
		}
	
		//These methods will be overridden
		public virtual void Update() {}
		public virtual Color ModifyColor( Color original ) { return original;}
		public virtual Vector2 ModifyPosition( Vector2 original ) { return original; }
		public virtual float ModifyRotation( float original ) { return original; }
		public virtual Vector2 ModifyScale( Vector2 original ) { return original; }
		public virtual int  ModifyFrame(int current) { return current; }
	}


	public class FrameLoop : Animation
	{
		public int start;
		public int end;
		public int direction;

		public FrameLoop(int start, int end, int direction)
		{
			animating = true;
			this.start = start;
			this.end = end;
			this.direction = direction;
		}

		/// <summary>
		/// Wraps past either end to the other: with start 0, end 3 and direction 1, frame 3 steps
		/// to 4 and wraps to 0; with direction -1, frame 0 becomes 3.
		/// </summary>
		public override int  ModifyFrame(int current) { 
			current += direction; 
			
			if (current > end)
				current = start;
			else if (current < start)
				current = end;

			return current; 
		}
	}

	public class FrameBounce : Animation
	{
		public int start;
		public int end;
		public int direction;
		
		public FrameBounce(int start, int end, int direction)
		{
			animating = true;
			this.start = start;
			this.end = end;
			this.direction = direction;
		}
		
		/// <summary>
		/// On overshoot it clamps to the end it passed and reverses, so each end frame repeats:
		/// start 0, end 3, direction 1 gives 2, 3, 3, 2.
		/// </summary>
		public override int  ModifyFrame(int current) { 
			current += direction;
			if (current > end) {
				direction *= -1;
				current = end;
			}
			else if (current < start) {
				direction *= -1;
				current = start;
			}
			
			return current; 
		}
	}

	public class SolidColor : Animation
	{
		public Color color;
	
		public SolidColor (Color color)
		{
			this.color = color;
			this.animating = true;
		}
	
		public override Color ModifyColor( Color original )
		{
			return color;
		}

	}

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
			this.animating = true;
		}

		/// <summary>
		/// The first sum outside 0 to 255 stops the effect, yet that call's color is still built
		/// and returned; later calls pass the color through unchanged.
		/// </summary>
		public override Color  ModifyColor (Color original)
		{
			Color col = original;
			if (animating) {
				int r = original.R + red;
				int g = original.G + green;
				int b = original.B + blue;
				int a = original.A + alpha;

				if ( r < 0 || r > 255 ||
				    g < 0 || g > 255 ||
				    b < 0 || b > 255 ||
				    a < 0 || a > 255){
				
					animating = false;
				}

				col = new Color(r, g, b, a);
			}
			
			return col;
		}

	}

	public class CycleColorBounce : CycleColor
	{
		public int rmin;
		public int rmax;
		public int gmin;
		public int gmax;
		public int bmin;
		public int bmax;
		public int amin;
		public int amax;

		public CycleColorBounce(int red, int green, int blue, int alpha) : base(red, green, blue, alpha)
		{
			rmin = gmin = bmin = amin = 0;
			rmax = gmax = bmax = amax = 255;
		}

		/// <summary>
		/// Each channel clamps to its own limits and flips only its own delta, e.g. red 10 on R 250
		/// gives 255 and red becomes -10. Nothing here clears animating, so it runs indefinitely.
		/// </summary>
		public override Color  ModifyColor (Color original)
		{
			Color col = original;

			if (animating) {
				int r = original.R + red;
				int g = original.G + green;
				int b = original.B + blue;
				int a = original.A + alpha;

				if ( r < rmin ) {
					r = rmin;
					red *= -1;
				} else if ( r > rmax ) {
					r = rmax;
					red *= -1;
				}

				if ( g < gmin ) {
					g = gmin;
					green *= -1;
				} else if ( g > gmax ) {
					g = gmax;
					green *= -1;
				}

				if ( b < bmin ) {
					b = bmin;
					blue *= -1;
				} else if ( b > bmax ) {
					b = bmax;
					blue *= -1;
				}
				
				if ( a < amin ) {
					a = amin;
					alpha *= -1;
				} else if ( a > amax ) {
					a = amax;
					alpha *= -1;
				}

				col = new Color(r, g, b, a);
			}
			
			return col;
		}

	}
	
	public class OrbitalMovement : Animation
	{
		public int radius;
		public Vector2 center;
		public double angle;
		public float velocity;
	
		public OrbitalMovement (Vector2 center, int radius, double angle, float velocity)
		{
			this.animating = true;
			this.center = center;
			this.radius = radius;
			this.angle = angle;
			this.velocity = velocity;
		}
	
		/// <summary>
		/// Ignores the incoming position: angle, in radians, advances by velocity and the sprite is
		/// placed on the circle of radius around center.
		/// </summary>
		public override Vector2 ModifyPosition( Vector2 original )
		{
			Vector2 position = original;

			angle += velocity;
			position.X = center.X + (float) (Math.Cos(angle) * radius);
			position.Y = center.Y + (float) (Math.Sin(angle) * radius);
			
			return position;
		}
		
	}
	
	public class ClockHand : Animation
	{
		public int direction;
		
		public ClockHand(int direction) {
			this.animating = true;
			this.direction = direction;

		}

		/// <summary>
		/// Returns an absolute angle, not an offset: direction is read as a position out of 60, so
		/// 15 gives a quarter turn, π/2.
		/// </summary>
		public override float ModifyRotation( float original )
		{
			float angle = (direction / 60.0f) * MathHelper.TwoPi;

			return angle;
		}

	}

	public class Spin : Animation
	{
		float angleDist;
		float velocity;

		public Spin(float velocity)
		{
			animating = true;
			this.velocity = velocity;
			angleDist = 0.0f;
		}

		/// <summary>
		/// Stops on the call that pushes the total turned past 2π, e.g. velocity 0.1 stops on the
		/// 63rd call, at about 6.3 radians.
		/// </summary>
		public override float ModifyRotation (float original)
		{
			if (animating)
			{
				angleDist += velocity;

				if (angleDist > MathHelper.TwoPi)
					animating = false;

				original += velocity;
			}

			return original;
		}
	}

	
	public class Throb : Animation
	{
		public float startScale;
		public float endScale;
		public float speed;
		private bool p_started;
	
		
		public Throb (float startScale, float endScale, float speed) 
		{
			p_started = false;
			animating = true;
			this.startScale = startScale;
			this.endScale = endScale;
			this.speed = speed;
		}
	
		/// <summary>
		/// The first call resets scale to startScale. Scale then grows by speed until X reaches
		/// endScale, speed flips, and it shrinks until X is at or below startScale, where it stops:
		/// 1, 2, 0.5 gives 1.5, 2.0, 1.5, 1.0.
		/// </summary>
		public override Vector2 ModifyScale( Vector2 original )
		{
			if (!animating) return original;

			Vector2 scale = original;

			if (!p_started)
			{
				scale.X = startScale;
				scale.Y = startScale;
				p_started = true;
			}

			scale.X = scale.X + speed;
			scale.Y = scale.Y + speed;
		
			if (scale.X >= endScale){
				speed *= -1.0f;
			}
			else if (scale.X <= startScale) {
				animating = false;
			}

			return scale;
		}
		
	}
	

	public class ThrobBounce : Throb
	{
		
		public ThrobBounce (float startScale, float endScale, float speed) : base(startScale, endScale, speed){	}

		/// <summary>
		/// When the base throb ends, this restarts growth by flipping speed back; p_started stays
		/// set, so scale continues without resetting.
		/// </summary>
		public override Vector2 ModifyScale (Vector2 original)
		{
			Vector2 scale = base.ModifyScale (original);

			if (!animating) {
				animating = true;
				speed *= -1.0f;
			}

			return scale;
		}
	}

	public class WrapBoundary : Animation
	{
		private Rectangle boundary;
		
		public WrapBoundary (Rectangle boundary)
		{
			animating = true;
			this.boundary = boundary;
		}
		
		/// <summary>
		/// Each axis is checked on its own, and a point past one edge jumps to the opposite edge.
		/// </summary>
		public override Vector2 ModifyPosition( Vector2 original ) {
			Vector2 newPos = original;
			
			if (newPos.X < boundary.Left) {
				newPos.X = boundary.Right;
			}
			else if (newPos.X > boundary.Right) {
				newPos.X = boundary.Left;
			}
			
			if (newPos.Y < boundary.Top) {
				newPos.Y = boundary.Bottom;
			}
			else if (newPos.Y > boundary.Bottom) {
				newPos.Y = boundary.Top;
			}
			
			return newPos;
		}
		
	}

}
