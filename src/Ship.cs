/*
 * The player's square sprite, steered by touch. Each Update pushes momentum one unit per axis
 * toward every pressed or moving touch, moves by that momentum and resizes the bounds to the
 * current size. Size doubles as health: grow adds 2, shrink removes 8, and getHealth reports twice
 * the size. reset, called from Initialize, puts the ship at (240, 700) with size 50.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
namespace WindowsPhoneGSM1
{
    public class Ship : DrawableGameComponent
    {
        SpriteBatch spriteBatch;
        Texture2D texture;
        Rectangle bounds;
        Vector2 position;
        Vector2 momentum;
        int width = 480;//screen width
        int height = 800;//screen heigh
        /// <summary>
        /// Seconds before hitWall may reverse momentum again. It is reduced in Update.
        /// </summary>
        float hitCountdown;
        float size;//size
        public Ship(Game game) : base(game) {

        }
        /// <summary>
        /// Reset the state of the ship
        /// </summary>
        public void reset() {
            this.position = new Vector2(240, 700);
            this.size = 50;
            // Update keeps these bounds in step with position and size.
            this.bounds = new Rectangle((int)position.X, (int)position.Y, (int)size, (int)size);
            this.hitCountdown = 0;
        }
        public Rectangle getBounds() {
            return bounds;
        }
        public Vector2 getPosition() {
            return position;
        }
        /// <summary>
        /// Reverses and halves each out-of-range axis, e.g. Y momentum -6 at Y -3 becomes 3, then
        /// clamps position to 0..width-1 and 0..height-1 whether or not the flip ran.
        /// </summary>
        public void hitWall() {
            if (hitCountdown <= 0) {
                hitCountdown = 0.05f;
                if (position.X < 0 || position.X > width) {
                    momentum.X = -(momentum.X / 2);
                }
                if (position.Y < 0 || position.Y > height) {
                    momentum.Y = -(momentum.Y / 2);
                }
            }
            if (position.X > width)
            {
                position.X = width - 1;
            }
            if (position.X < 0)
            {
                position.X = 0;
            }
            if (position.Y > height)
            {
                position.Y = height - 1;
            }
            if (position.Y < 0)
            {
                position.Y = 0;
            }
        }

        public void setTexture(Texture2D texture) {
            this.texture = texture;
        }

        /// <summary>
        /// Size 50 gives health 100.
        /// </summary>
        public int getHealth() {
            return (int)(size * 2);
        }

        public void shrink()
        {
            // Only positive size is checked, so a size of 4 drops to -4, and after that shrink has
            // no effect.
            if (size > 0)
            {
                size -= 8;
            }
            
        }

        public void grow()
        {
            size += 2;
        }


        public override void Initialize()
        {
            base.Initialize();
            this.reset();
        }
        protected override void LoadContent()
        {
            base.LoadContent();
            this.spriteBatch = new SpriteBatch(Game.GraphicsDevice);
        }
        public override void Update(GameTime gameTime)
        {
            //Time the ship bounces on a wall
            if (hitCountdown > 0)
            {
                hitCountdown -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            }
            //Check user's maneuvering
            TouchCollection touches = TouchPanel.GetState();
            // Every active touch adds its own push, so two touches left of the ship add -2 to X
            // momentum in one frame. A touch at the same coordinate counts as greater.
            foreach (TouchLocation touch in touches)
            {
                if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved)
                {
                    if (touch.Position.X < position.X)
                    {
                        momentum.X -= 1;
                    }
                    else
                    {
                        momentum.X += 1;
                    }
                    if (touch.Position.Y < position.Y)
                    {
                        momentum.Y -= 1;
                    }
                    else
                    {
                        momentum.Y += 1;
                    }
                }
            }
            //update position
            position.X += momentum.X;
            position.Y += momentum.Y;
            bounds.X = (int)position.X;
            bounds.Y = (int)position.Y;
            // Width and height follow size, so grow or shrink changes the drawn square on the next
            // Update.
            bounds.Width = (int)size;
            bounds.Height = (int)size;
            base.Update(gameTime);
        }
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            if (Visible)
            {
                spriteBatch.Begin();
                // The texture must be set through setTexture before the first Draw.
                if (!texture.IsDisposed)
                {
                    spriteBatch.Draw(texture, bounds, Color.White);
                }
                spriteBatch.End();
            }
        }
    }
}
