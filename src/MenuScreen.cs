/*
 * Lays out a title and a column of touchable text entries and turns touches and Back into menu
 * actions. Update recomputes each entry's Position every frame from the transition position.
 * HandleInput hit-tests a new touch against those positions through MenuEntry.GetBounds, and Draw
 * paints the title and entries faded by TransitionAlpha. Subclasses fill MenuEntries in their
 * constructor and may override OnCancel, which otherwise exits the menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// A screen with a title and a column of entries. A touch on an entry selects it, and Back
    /// cancels the menu.
    /// </summary>
    public abstract class MenuScreen : GameScreen
    {
        /// <summary>
        /// Pixel y coordinates of the title and the first entry when the menu is fully on.
        /// </summary>
        const float TitleTop = 120;
        const float EntriesTop = 320;
        const float EntrySpacing = 40;

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        string menuTitle;

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            // A non-zero TransitionOffTime makes ExitScreen fade the menu out instead of removing
            // it at once.
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        public IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        public override void HandleInput(InputState input)
        {
            // A menu with no controlling player reports its selections as PlayerIndex.One.
            PlayerIndex player = ControllingPlayer ?? PlayerIndex.One;
            // Back is checked first and returns, so a frame with both Back and a touch only
            // cancels.
            if (input.IsNewBackPress)
            {
                OnCancel(player);
                return;
            }
            Vector2? touch = input.NewTouchPosition;
            // NewTouchPosition is set only on the frame a touch begins, so a held finger selects
            // once.
            if (touch == null)
            {
                return;
            }
            foreach (MenuEntry entry in menuEntries)
            {
                // Bounds come from the Position set in Update; ScreenManager calls Update before
                // HandleInput, so they match the current frame.
                if (entry.GetBounds(ScreenManager.Font).Contains(touch.Value))
                {
                    entry.OnSelectEntry(player);
                    // Only the first matching entry is selected, since its handler may already
                    // replace the screens.
                    return;
                }
            }
        }

        /// <summary>
        /// Called on Back. By default the menu exits.
        /// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Stacks the entries centred down the screen; while the menu transitions they slide
        /// in from the right and back out.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            int width = ScreenManager.GraphicsDevice.Viewport.Width;
            // Squaring eases the slide: on a 480-wide screen, position 0.5 shifts entries 0.25 ×
            // 480 = 120 pixels right, 1 pushes them a full width off, and 0 leaves them centred.
            float slide = TransitionPosition * TransitionPosition * width;
            float y = EntriesTop;
            foreach (MenuEntry entry in menuEntries)
            {
                Vector2 size = ScreenManager.Font.MeasureString(entry.Text);
                entry.Position = new Vector2((width - size.X) / 2 + slide, y);
                // Each entry starts below the last by its text height plus spacing; a 30-pixel
                // line puts the second entry at 320 + 70 = 390.
                y += size.Y + EntrySpacing;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            Color color = Color.White * TransitionAlpha;
            Vector2 titleSize = font.MeasureString(menuTitle);
            Vector2 titlePosition = new Vector2((ScreenManager.GraphicsDevice.Viewport.Width - titleSize.X) / 2,
                                                TitleTop - TransitionPosition * 100);
            spriteBatch.Begin();
            spriteBatch.DrawString(font, menuTitle, titlePosition, color);
            foreach (MenuEntry entry in menuEntries)
            {
                spriteBatch.DrawString(font, entry.Text, entry.Position, color);
            }
            spriteBatch.End();
        }
    }
}
