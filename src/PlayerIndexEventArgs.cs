using System;
using Microsoft.Xna.Framework;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// Event arguments that tell which player raised an event, such as a menu entry's Selected.
    /// </summary>
    public class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndexEventArgs(PlayerIndex playerIndex)
        {
            PlayerIndex = playerIndex;
        }

        public PlayerIndex PlayerIndex { get; private set; }
    }
}
