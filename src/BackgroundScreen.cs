using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;


namespace WindowsPhoneGSM1
{
    public enum ScreenState
    {
        TransitionOn = 0,
        Active = 1,
        TransitionOff = 2,
        Hidden = 3
    }


    /// <summary>
    /// A basic background screen that simply shows an image as a backdrop for the menu
    /// and is kept on the screen at all times.
    /// </summary>
    class BackgroundScreen : GameScreen
    {        
        ContentManager content;

        Texture2D backgroundTexture;


        /// <summary>
        /// Sets up the background screen.
        /// </summary>
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        

        /// <summary>
        /// Loads graphics content for this screen. This uses its own ContentManager,
        /// so the content is released again when the screen is unloaded.
        /// </summary>
        public override void LoadContent()
        {
            // The existing manager is reused if content is loaded again.
            if (content == null){
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            }
            backgroundTexture = content.Load<Texture2D>("background");
        }


        public override void UnloadContent()
        {
            content.Unload();
        }


        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false for coveredByOtherScreen keeps menus on top from counting as cover, so
            // the backdrop stays shown.
            base.Update(gameTime, otherScreenHasFocus, false);
        }


        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            spriteBatch.Begin();
            spriteBatch.Draw(backgroundTexture,
                                fullscreen,
                                new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.End();
        }
    }
}
