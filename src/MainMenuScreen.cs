using System;
using Microsoft.Xna.Framework;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// The main menu, shown over the backdrop when the game starts. Play Game starts a round; Exit
    /// and Back both leave the game, which saves the open screens.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        public MainMenuScreen()
            : base("Main Menu")
        {
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            playGameMenuEntry.Selected += new EventHandler<PlayerIndexEventArgs>(playGameMenuEntrySelected);
            MenuEntries.Add(playGameMenuEntry);
            MenuEntry exitMenuEntry = new MenuEntry("Exit");
            exitMenuEntry.Selected += new EventHandler<PlayerIndexEventArgs>(exitMenuEntrySelected);
            MenuEntries.Add(exitMenuEntry);
        }

        void playGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            LoadingScreen.Load(ScreenManager, false, e.PlayerIndex, new BackgroundScreen(), new GameplayScreen());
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
