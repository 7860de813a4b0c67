using System;
using Microsoft.Xna.Framework;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// The main menu, shown over the backdrop when the game starts. Exit and Back both leave the
    /// game, which saves the open screens.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            exitMenuEntry.Selected += new EventHandler<PlayerIndexEventArgs>(exitMenuEntrySelected);
            MenuEntries.Add(exitMenuEntry);
        }

        void exitMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            ScreenManager.Game.Exit();
        }
    }
}
