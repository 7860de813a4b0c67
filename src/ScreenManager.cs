using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// Holds the open screens, updates them from the top down so that only the topmost takes
    /// input, and draws them from the bottom up.
    /// </summary>
    public class ScreenManager : DrawableGameComponent
    {
        /// <summary>
        /// File in isolated storage that holds the open screens between runs.
        /// </summary>
        const string StateFile = "ScreenManager.txt";

        List<GameScreen> screens = new List<GameScreen>();
        List<GameScreen> screensToUpdate = new List<GameScreen>();
        InputState input = new InputState();
        bool isInitialized;

        public ScreenManager(Game game)
            : base(game)
        {
        }

        public SpriteBatch SpriteBatch { get; private set; }

        public SpriteFont Font { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            isInitialized = true;
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("menufont");
            foreach (GameScreen screen in screens)
            {
                screen.LoadContent();
            }
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();

            // Screens may be added or removed while they update, so a copy is walked.
            screensToUpdate.Clear();
            screensToUpdate.AddRange(screens);
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;
            while (screensToUpdate.Count > 0)
            {
                GameScreen screen = screensToUpdate[screensToUpdate.Count - 1];
                screensToUpdate.RemoveAt(screensToUpdate.Count - 1);
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (screen.ScreenState == ScreenState.TransitionOn || screen.ScreenState == ScreenState.Active)
                {
                    if (!otherScreenHasFocus)
                    {
                        screen.HandleInput(input);
                        otherScreenHasFocus = true;
                    }
                    coveredByOtherScreen = true;
                }
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
            {
                if (screen.ScreenState != ScreenState.Hidden)
                {
                    screen.Draw(gameTime);
                }
            }
        }

        /// <summary>
        /// Adds a screen on top. Its content is loaded now, or with the manager's own content.
        /// </summary>
        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            if (isInitialized)
            {
                screen.LoadContent();
            }
            screens.Add(screen);
        }

        public void RemoveScreen(GameScreen screen)
        {
            if (isInitialized)
            {
                screen.UnloadContent();
            }
            screens.Remove(screen);
            screensToUpdate.Remove(screen);
        }

        public GameScreen[] GetScreens()
        {
            return screens.ToArray();
        }

        /// <summary>
        /// Writes the type and controlling player of each open screen, bottom first, so the next
        /// start can open them again. A LoadingScreen is left out.
        /// </summary>
        public void SerializeState()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            using (StreamWriter writer = new StreamWriter(storage.CreateFile(StateFile)))
            {
                foreach (GameScreen screen in screens)
                {
                    if (!(screen is LoadingScreen))
                    {
                        writer.WriteLine(screen.GetType().FullName + " " + screen.ControllingPlayer);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the screens that SerializeState wrote and deletes its file. Returns false when
        /// there is no such file.
        /// </summary>
        public bool DeserializeState()
        {
            using (IsolatedStorageFile storage = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!storage.FileExists(StateFile))
                {
                    return false;
                }
                using (StreamReader reader = new StreamReader(storage.OpenFile(StateFile, FileMode.Open)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] parts = line.Split(' ');
                        GameScreen screen = (GameScreen)Activator.CreateInstance(Type.GetType(parts[0]));
                        PlayerIndex? player = null;
                        if (parts[1] != "")
                        {
                            player = Enum.Parse<PlayerIndex>(parts[1]);
                        }
                        AddScreen(screen, player);
                    }
                }
                storage.DeleteFile(StateFile);
                return true;
            }
        }
    }
}
