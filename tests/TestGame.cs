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

        /// <summary>
        /// Starts a game with no saved screens.
        /// </summary>
        public static GameStateManagementGame StartFresh()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (storage.FileExists("ScreenManager.txt"))
                {
                    storage.DeleteFile("ScreenManager.txt");
                }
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
            FrameHook hook = new FrameHook(game, eachFrame);
            game.Components.Add(hook);
            game.Run();
            return !hook.TimedOut;
        }

        /// <summary>
        /// A new touch on the given entry of a menu.
        /// </summary>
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
            Action<int> eachFrame;
            int frame;

            public FrameHook(Game game, Action<int> eachFrame) : base(game)
            {
                this.eachFrame = eachFrame;
            }

            public bool TimedOut { get; private set; }

            public override void Update(GameTime gameTime)
            {
                frame++;
                if (frame > 300)
                {
                    TimedOut = true;
                    Game.Exit();
                    return;
                }
                eachFrame(frame);
            }
        }
    }
}
