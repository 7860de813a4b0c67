using System;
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
    /// This is the main type for your game
    /// </summary>
    public class GameStateManagementGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        ScreenManager screenManager;

        public GameStateManagementGame()
        {
            Content.RootDirectory = "Content";

            // Create the graphics device manager.  Even though we are going to
            // force the game to use just the portrait backbuffer dimensions, we
            // still need to create the graphics device manager first.
            graphics = new GraphicsDeviceManager(this);
            graphics.IsFullScreen = true;
            // 333333 ticks of 100 ns is about 33.3 ms per frame, so the game updates at 30 frames
            // per second.
            TargetElapsedTime = TimeSpan.FromTicks(333333);

            // We still have to force the game to use the portrait dimensions
            // regardless of the backbuffer we're using.
                InitializePortraitGraphics();

            // Create the screen manager component.
            screenManager = new ScreenManager(this);
            // Registered as a component so the game updates and draws the screen manager every
            // frame.
            Components.Add(screenManager);

            // Activate the first screens.  If there is a serialized screen state on
            // disk, then include that.
            if (!screenManager.DeserializeState())
            {
                // add background and main menu
                screenManager.AddScreen(new BackgroundScreen(), null);
                screenManager.AddScreen(new MainMenuScreen(), null);
            }
        }


        /// <summary>
        /// Screen state is saved on exit so DeserializeState can restore it on the next launch.
        /// </summary>
        protected override void OnExiting(object sender, EventArgs args)
        {
            screenManager.SerializeState();
            base.OnExiting(sender, args);
        }


        private void InitializePortraitGraphics()
        {
            // Ship and Food use the same 480 by 800 size for their wall checks, so a change here
            // must be matched there.
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
        }

        private void InitializeLandscapeGraphics()
        {
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
        }
        

        /// <summary>
        /// Clearing comes before base.Draw so the components draw on top of a black frame.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            // Clear the backbuffer
            graphics.GraphicsDevice.Clear(Color.Black);

            // allow the game to draw a frame
            base.Draw(gameTime);
        }
    }
}
