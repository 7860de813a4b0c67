/*
 * A 20x20 sprite component that drifts by its own momentum and can be steered toward a point,
 * pushed away from a nearby point, bounced off the 480x800 area and marked dead. Each Update adds
 * momentum to position and moves the bounds to match; a dead one neither draws nor reports
 * overlap. LoadContent creates the SpriteBatch, and setTexture must be called before the first
 * Draw, because Draw reads the texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace WindowsPhoneGSM1
{
    public class Food : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        Texture2D texture;
        Rectangle bounds;
        Vector2 position;
        Vector2 momentum;
        int width = 480; // screen width
        int height = 800; // screen height
        /// <summary>
        /// Seconds left before hitWall may flip momentum again, so it does not reverse the same
        /// drift on back-to-back frames.
        /// </summary>
        float hitCountdown;
        bool alive;//remove if not alive
        public Food(Game game) : base(game) {

        }

        public Rectangle getBounds() {
            return bounds;
        }

        public void setPosition(Vector2 position){
            this.position = position;
        }

        /// <summary>
        /// Each axis that is outside the area is reversed and halved: X momentum 4 at X 485 becomes
        /// -2. Position is then clamped to 0..width-1 and 0..height-1, even while the countdown
        /// blocks the flip.
        /// </summary>
        public void hitWall(){
            if(hitCountdown <= 0){
                    hitCountdown = 0.05f;
                    if (position.X < 0 || position.X > width){
                        momentum.X = -(momentum.X / 2);
                    }
                    if(position.Y < 0 || position.Y > height){
                        momentum.Y = -(momentum.Y / 2);
                    }
            }
            if (position.X > width) {
                position.X = width - 1;
            }
            if (position.X < 0) {
                position.X = 0;
            }
            if (position.Y > height) {
                position.Y = height - 1;
            }
            if (position.Y < 0) {
                position.Y = 0;
            }

        }

        /// <summary>
        /// Dead food never reports an overlap, so it can no longer be collected.
        /// </summary>
        public bool contains(Rectangle bounds)
        {
            if (!alive)
            {
                return false;
            }
            return this.bounds.Intersects(bounds);
        }

        /// <summary>
        /// Adds a fixed 0.05 per call to each axis, with no cap. An equal coordinate falls into the
        /// decrease branch.
        /// </summary>
        public void moveTowards(Vector2 position)
        {
            float accel = 0.05f;
            if (position.X > this.position.X)
            {
                momentum.X += accel;
            }
            else
            {
                momentum.X -= accel;
            }
            if (position.Y > this.position.Y)
            {
                momentum.Y += accel;
            }
            else
            {
                momentum.Y -= accel;
            }
        }

        /// <summary>
        /// Acts only when both axis gaps are within 200: a gap of 150 on X and 250 on Y returns
        /// with no change. Otherwise it pushes 0.09 per axis away from the point.
        /// </summary>
        public void moveAway(Vector2 position)
        {
            float accel = 0.09f;
            float difX = (position.X - this.position.X);
            float difY = (position.Y - this.position.Y);
            int dif = 200;
            if (difX > dif || difX < -dif || difY > dif || difY < -dif)
            {
                return;
            }
            if (position.X > this.position.X)
            {
                momentum.X -= accel;
            }
            else
            {
                momentum.X += accel;
            }
            if (position.Y > this.position.Y)
            {
                momentum.Y -= accel;
            }
            else
            {
                momentum.Y += accel;
            }
        }

        public void setTexture(Texture2D texture) {
            this.texture = texture;
        }


        public override void Initialize()
        {
            base.Initialize();
            // Width and height stay 20; Update overwrites X and Y from position on each frame.
            bounds = new Rectangle((int)position.X, (int)position.Y, 20, 20);
            hitCountdown = 0;
            alive = true;
        }
        protected override void LoadContent()
        {
            base.LoadContent();
            this.spriteBatch = new SpriteBatch(Game.GraphicsDevice);
        }
        public override void Update(GameTime gameTime)
        {
            // The countdown runs on elapsed time, but momentum is applied per frame, unscaled by
            // time.
            if (hitCountdown > 0)
            {
                hitCountdown -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            position.X += momentum.X;
            position.Y += momentum.Y;
            // Casting truncates the float position to whole pixels.
            bounds.X = (int)position.X;
            bounds.Y = (int)position.Y;
            base.Update(gameTime);
        }

        public void kill(){
            alive = false;
        }
        public bool isAlive()
        {
            return alive;
        }

        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (Visible)
            {
                // Begin and End run even when dead, so the batch is always closed.
                spriteBatch.Begin();
                if (alive)
                {
                    if (!texture.IsDisposed)
                    {
                        spriteBatch.Draw(texture, bounds, Color.White);
                    }
                }
                spriteBatch.End();
            }
        }

    }
}
