/*
 * A 20 by 20 sprite component that drifts by its momentum every frame. It is nudged toward a
 * nearby point, bounces off the edges of a 480 by 800 area and stops drawing once killed.
 * setPosition must be called before Initialize, because the bounds are built from the position
 * there. setTexture must be called before the first Draw.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// The enemy class
    /// </summary>
    public class Enemy : Microsoft.Xna.Framework.DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        Texture2D texture;
        Rectangle bounds;
        Vector2 position;
        Vector2 momentum;

        /// <summary>
        /// Seconds left during which another wall hit will not reverse momentum again, so an enemy
        /// still outside the area does not flip back and forth each call.
        /// </summary>
        float hitCountdown;
        bool alive;
        
        int width = 480;
        int height = 800;

        public Enemy(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
            
        }

        public Rectangle getBounds(){
            return bounds;
        }

        public void setPosition(Vector2 position){
            this.position= position;
        }

        public void hitWall(){
            // Reverses and halves momentum only on the axis that is out of range, at most once
            // every 0.05 seconds. For example, X = 490 with momentum.X = 4 gives momentum.X = -2.
            if (hitCountdown <= 0){
                hitCountdown = 0.05f;
                if (position.X < 0 || position.X > width){
                    momentum.X = -momentum.X;
                    momentum.X /= 2;
                }
                if (position.Y < 0 || position.Y > height){
                    momentum.Y = -momentum.Y;
                    momentum.Y /= 2;
                }                
            }
            // Clamping runs even when the bounce is suppressed, so the position is always put back
            // inside the area. In the example above, X = 490 becomes 479.
            if (position.X > width){
                position.X = width - 1;
            }
            if (position.X < 0){
                position.X = 0;
            }
            if (position.Y > height){
                position.Y = height - 1;
            }
            if (position.Y < 0){
                position.Y = 0;
            }
        }

        /// <summary>
        /// Returns true if the given rectangle intersects this living enemy
        /// </summary>
        public bool contains(Rectangle bounds){
            // Dead enemies never report an intersection.
            if (!alive) return false;
            return this.bounds.Intersects(bounds);
        }


        public void moveTowards(Vector2 position)
        {
            float rate = 0.05f;
            int dist = 200;

            float diffX = position.X - this.position.X;
            float diffY = position.Y - this.position.Y;
            // Does nothing unless the target is within 200 pixels on both axes.
            if (diffX > dist || diffX < -dist || diffY > dist || diffY < -dist){
                return;
            }
            // Adds a fixed 0.05 toward the target on each axis per call. An equal coordinate
            // counts as lower, so momentum decreases.
            if (position.X > this.position.X){
                momentum.X += rate;
            } else {
                momentum.X -= rate;
            }
            if (position.Y > this.position.Y){
                momentum.Y += rate;
            } else {
                momentum.Y -= rate;
            }
        }

        public void setTexture(Texture2D texture){
            this.texture = texture;
        }

        public override void Initialize(){
            base.Initialize();
            
            // Uses whatever position was set before initialization, so setPosition has to come
            // first.
            bounds = new Rectangle((int) position.X, (int) position.Y, 20, 20);
            hitCountdown = 0f;
            alive = true;
        }

        protected override void LoadContent(){
            base.LoadContent();

            spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        public override void Update(GameTime gameTime){
            if (hitCountdown > 0){
                hitCountdown -= (float) gameTime.ElapsedGameTime.TotalSeconds;                
            }

            // Momentum is added once per frame and is not scaled by elapsed time.
            position.X += momentum.X;
            position.Y += momentum.Y;

            bounds.X = (int) position.X;
            bounds.Y = (int) position.Y;
            base.Update(gameTime);
        }

        public void kill(){
            alive = false;
        }
        
        public override void Draw(GameTime gameTime){
            base.Draw(gameTime);

            if (Visible){
                spriteBatch.Begin();
                // Only live enemies whose texture has not been disposed are drawn.
                if (alive && !texture.IsDisposed){
                    spriteBatch.Draw(texture, bounds, Color.White);
                }
                spriteBatch.End();
            }
        }
    }
}
