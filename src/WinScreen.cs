/*
 * A menu screen titled "You Won!" with a single entry that returns, through the loading screen, to
 * the background and main menu. Cancelling exits the game.
 */
using System;

namespace WindowsPhoneGSM1 {
    class WinScreen : MenuScreen {
        public WinScreen()
            : base("You Won!") {
            MenuEntry mainMenu = new MenuEntry("Main Menu");
            mainMenu.Selected += new EventHandler<PlayerIndexEventArgs>(mainMenuEntrySelected);
            MenuEntries.Add(mainMenu);
        }
        void mainMenuEntrySelected(object sender, PlayerIndexEventArgs e) {
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(), new MainMenuScreen());
        }
        protected override void OnCancel(Microsoft.Xna.Framework.PlayerIndex playerIndex) {
 	        ScreenManager.Game.Exit();
        }
    }
}
