/*
 * Each test runs the real game through the TestGame helpers. A test starts a game, with StartFresh
 * deleting the saved screen file, then runs frames or the whole loop until exit and hands
 * InputState values straight to screens. It then checks the screen stack by type name. A later
 * Start reads back whatever the last exit saved, so tests that exit rely on the order StartFresh,
 * run, then Start. The input test sets current and last states by hand to check that only new
 * presses count.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using WindowsPhoneGSM1;
using Xunit;

namespace WindowsPhoneGSM1.Tests
{
    public class ScreenTests
    {
        [Fact]
        public void FirstStartShowsBackdropAndMainMenu()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            // Thirty frames let the screens update past the first frame before the stack is
            // checked.
            game.Frames(30);
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, game.ScreenNames());
            Assert.True(game.Screen<MainMenuScreen>().IsActive);
        }

        [Fact]
        public void ScreensSavedOnExitComeBackOnceAtNextStart()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            // RunUntilExit returns false if the game has not exited by itself within 300 frames,
            // so this asserts that touching Exit really ends the loop.
            Assert.True(TestGame.RunUntilExit(game, frame =>
            {
                if (frame == 1)
                {
                    // The WinScreen gets player Two so that the saved state carries a non-null
                    // controlling player to check after restart.
                    game.ScreenManager().AddScreen(new WinScreen(), PlayerIndex.Two);
                }
                if (frame == 2)
                {
                    MainMenuScreen menu = game.Screen<MainMenuScreen>();
                    menu.HandleInput(TestGame.TouchOn(menu, "Exit"));
                }
            }));
            // Start without deleting the file, so the game loads what the exit wrote.
            GameStateManagementGame next = TestGame.Start();
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen", "WinScreen" }, next.ScreenNames());
            Assert.Equal(PlayerIndex.Two, next.Screen<WinScreen>().ControllingPlayer);
            // A second restart shows only the default screens, so the saved screens come back only
            // once.
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, TestGame.Start().ScreenNames());
        }

        [Fact]
        public void WinScreenLeadsToMainMenuAndBackExitsTheGame()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            game.ScreenManager().AddScreen(new WinScreen(), null);
            game.Frames(30);
            WinScreen win = game.Screen<WinScreen>();
            win.HandleInput(TestGame.TouchOn(win, "Main Menu"));
            game.Frames(30);
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, game.ScreenNames());
            Assert.True(game.Screen<MainMenuScreen>().IsActive);

            GameStateManagementGame won = TestGame.StartFresh();
            Assert.True(TestGame.RunUntilExit(won, frame =>
            {
                if (frame == 1)
                {
                    won.ScreenManager().AddScreen(new WinScreen(), null);
                }
                if (frame == 2)
                {
                    // A back press on the WinScreen alone must end the run loop within 300 frames.
                    won.Screen<WinScreen>().HandleInput(TestGame.BackPress());
                }
            }));
        }

        [Fact]
        public void ExitDuringALoadSavesNoLoadingScreen()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            Assert.True(TestGame.RunUntilExit(game, frame =>
            {
                // Exit is called in the same update that starts the load, so the game exits while
                // the loading screen is on the stack.
                LoadingScreen.Load(game.ScreenManager(), true, null, new WinScreen());
                game.Exit();
            }));
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                Assert.True(storage.FileExists("ScreenManager.txt"));
            }
            // The file was written, yet the restart shows only the defaults, so neither the
            // loading screen nor its pending WinScreen was saved.
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, TestGame.Start().ScreenNames());
        }

        [Fact]
        public void OnlyANewPressOrTouchCounts()
        {
            InputState input = new InputState();
            TouchCollection touch = new TouchCollection(new[] { new TouchLocation(0, TouchLocationState.Pressed, new Vector2(5, 6)) });
            // The last states keep their defaults, so Escape and the touch both count as new.
            input.CurrentKeyboardState = new KeyboardState(Keys.Escape);
            input.CurrentTouchState = touch;
            Assert.True(input.IsNewBackPress);
            Assert.Equal(new Vector2(5, 6), input.NewTouchPosition);

            // Copying the current states into the last states makes the same press old, so neither
            // property reports it.
            input.LastKeyboardState = input.CurrentKeyboardState;
            input.LastTouchState = touch;
            Assert.False(input.IsNewBackPress);
            Assert.Null(input.NewTouchPosition);

            // A gamepad Back that is absent from the last gamepad state counts as new even while
            // Escape stays held.
            input.CurrentGamePadState = new GamePadState(Vector2.Zero, Vector2.Zero, 0, 0, Buttons.Back);
            Assert.True(input.IsNewBackPress);
        }
    }
}
