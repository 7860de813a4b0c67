using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using WindowsPhoneGSM1;
using Xunit;

// MonoGame drives one SDL window at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WindowsPhoneGSM1.Tests
{
    /// <summary>
    /// Runs the real game frame by frame and hands screens the input a player would give.
    /// </summary>
    static class TestGame
    {
        /// <summary>
        /// Games are kept and never disposed: MonoGame deletes a disposed game's GL context in a
        /// later game's run loop, which crashes under Mesa.
        /// </summary>
        static List<Game> games = new List<Game>();

        public static GameStateManagementGame StartFresh()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                storage.DeleteFile("ScreenManager.txt");
            }
            return Start();
        }

        /// <summary>
        /// Starts a game, with the screens saved by the last one, and runs its first frame.
        /// </summary>
        public static GameStateManagementGame Start()
        {
            GameStateManagementGame game = new GameStateManagementGame();
            games.Add(game);
            game.RunOneFrame();
            return game;
        }

        public static ScreenManager ScreenManager(this Game game)
        {
            return game.Components.OfType<ScreenManager>().Single();
        }

        public static string[] ScreenNames(this Game game)
        {
            return game.ScreenManager().GetScreens().Select(screen => screen.GetType().Name).ToArray();
        }

        public static T Screen<T>(this Game game)
        {
            return game.ScreenManager().GetScreens().OfType<T>().Single();
        }

        public static void Frames(this Game game, int count)
        {
            for (int i = 0; i < count; i++)
            {
                game.RunOneFrame();
            }
        }

        /// <summary>
        /// Runs the game loop, calling eachFrame with the frame number, until the game exits.
        /// Returns false when it had not exited by itself after 300 frames.
        /// </summary>
        public static bool RunUntilExit(Game game, Action<int> eachFrame)
        {
            int frame = 0;
            game.Components.Add(new FrameHook(game, () =>
            {
                if (++frame > 300)
                {
                    game.Exit();
                }
                else
                {
                    eachFrame(frame);
                }
            }));
            game.Run();
            return frame <= 300;
        }

        public static InputState TouchOn(MenuScreen menu, string entryText)
        {
            MenuEntry entry = menu.MenuEntries.Single(e => e.Text == entryText);
            Vector2 center = entry.GetBounds(menu.ScreenManager.Font).Center.ToVector2();
            InputState input = new InputState();
            input.CurrentTouchState = new TouchCollection(new[] { new TouchLocation(0, TouchLocationState.Pressed, center) });
            return input;
        }

        public static InputState BackPress()
        {
            InputState input = new InputState();
            input.CurrentKeyboardState = new KeyboardState(Keys.Escape);
            return input;
        }

        class FrameHook : GameComponent
        {
            Action update;

            public FrameHook(Game game, Action update) : base(game)
            {
                this.update = update;
            }

            public override void Update(GameTime gameTime)
            {
                update();
            }
        }
    }
}
