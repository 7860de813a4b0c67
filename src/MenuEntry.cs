using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// One line of text in a MenuScreen, raising Selected when it is touched.
    /// </summary>
    public class MenuEntry
    {
        /// <summary>
        /// Room around the text that still counts as a touch on the entry.
        /// </summary>
        const int TouchPadding = 10;

        public MenuEntry(string text)
        {
            Text = text;
        }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public string Text { get; set; }

        /// <summary>
        /// Top-left corner of the text, set by the MenuScreen each update.
        /// </summary>
        public Vector2 Position { get; set; }

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            if (Selected != null)
            {
                Selected(this, new PlayerIndexEventArgs(playerIndex));
            }
        }

        /// <summary>
        /// The area that a touch selects: the text in the given font, with padding around it.
        /// </summary>
        public Rectangle GetBounds(SpriteFont font)
        {
            Vector2 size = font.MeasureString(Text);
            return new Rectangle((int)Position.X - TouchPadding, (int)Position.Y - TouchPadding,
                                 (int)size.X + 2 * TouchPadding, (int)size.Y + 2 * TouchPadding);
        }
    }
}
