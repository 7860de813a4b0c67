using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace WindowsPhoneGSM1
{
    /// <summary>
    /// The game itself: the ship, steered by touch, eats the food that flees it and is shrunk by
    /// the enemies that chase it. Once no food is left the player has won.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        const int FoodCount = 5;
        const int EnemyCount = 3;

        /// <summary>
        /// The portrait screen that Ship, Food and Enemy keep to.
        /// </summary>
        const int ScreenWidth = 480;
        const int ScreenHeight = 800;

        ContentManager content;
        Ship ship;
        List<Food> foods = new List<Food>();
        List<Enemy> enemies = new List<Enemy>();

        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Creates the ship, the food and the enemies and adds them to the game's components,
        /// which initialise them. Food and enemies start spread over the upper part of the
        /// screen, away from the ship at the bottom.
        /// </summary>
        public override void LoadContent()
        {
            content = new ContentManager(ScreenManager.Game.Services, "Content");
            Game game = ScreenManager.Game;
            ship = new Ship(game);
            ship.setTexture(content.Load<Texture2D>("ship"));
            game.Components.Add(ship);
            Texture2D foodTexture = content.Load<Texture2D>("food");
            Texture2D enemyTexture = content.Load<Texture2D>("enemy");
            for (int i = 0; i < FoodCount; i++)
            {
                Food food = new Food(game);
                food.setPosition(new Vector2(40 + i * 90, 100 + i % 2 * 150));
                food.setTexture(foodTexture);
                foods.Add(food);
                game.Components.Add(food);
            }
            for (int i = 0; i < EnemyCount; i++)
            {
                Enemy enemy = new Enemy(game);
                enemy.setPosition(new Vector2(80 + i * 160, 450));
                enemy.setTexture(enemyTexture);
                enemies.Add(enemy);
                game.Components.Add(enemy);
            }
        }

        /// <summary>
        /// Takes the ship, the food and the enemies out of the game, so nothing of this round
        /// goes on updating or drawing.
        /// </summary>
        public override void UnloadContent()
        {
            GameComponentCollection components = ScreenManager.Game.Components;
            components.Remove(ship);
            foreach (Food food in foods)
            {
                components.Remove(food);
            }
            foreach (Enemy enemy in enemies)
            {
                components.Remove(enemy);
            }
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (!IsActive)
            {
                return;
            }
            if (isOutside(ship.getBounds()))
            {
                ship.hitWall();
            }
            bool foodLeft = false;
            foreach (Food food in foods)
            {
                food.moveAway(ship.getPosition());
                if (food.contains(ship.getBounds()))
                {
                    ship.grow();
                    food.kill();
                }
                if (isOutside(food.getBounds()))
                {
                    food.hitWall();
                }
                foodLeft |= food.isAlive();
            }
            foreach (Enemy enemy in enemies)
            {
                enemy.moveTowards(ship.getPosition());
                if (enemy.contains(ship.getBounds()))
                {
                    ship.shrink();
                    enemy.kill();
                }
                if (isOutside(enemy.getBounds()))
                {
                    enemy.hitWall();
                }
            }
            if (!foodLeft)
            {
                LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(), new WinScreen());
            }
        }

        /// <summary>
        /// True once the position, the top-left corner of the bounds, lies outside the screen.
        /// hitWall then puts it back on the edge it crossed and reverses the momentum.
        /// </summary>
        static bool isOutside(Rectangle bounds)
        {
            return bounds.X < 0 || bounds.X > ScreenWidth || bounds.Y < 0 || bounds.Y > ScreenHeight;
        }

        /// <summary>
        /// Back leaves the round for the main menu.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input.IsNewBackPress)
            {
                LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(), new MainMenuScreen());
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, "Health: " + ship.getHealth(), new Vector2(20, 20),
                                                 Color.White * TransitionAlpha);
            ScreenManager.SpriteBatch.End();
        }
    }
}
