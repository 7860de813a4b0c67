/*
 * Drive a fresh game through frames and check the gameplay rules: which screens are open after
 * starting, winning or leaving a round, which components are in the game, the ship's health after
 * food and enemy contact, wall bounces, the 200-pixel reaction range and the shrink limit. Some
 * tests call component methods directly, without the game loop.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using WindowsPhoneGSM1;
using Xunit;

namespace WindowsPhoneGSM1.Tests
{
    public class GameplayTests
    {
        /// <summary>
        /// Touches Play Game by calling the menu's HandleInput directly, then runs frames so the
        /// loading screen can swap the menu for the round.
        /// </summary>
        static GameStateManagementGame StartRound()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            game.Frames(30);
            MainMenuScreen menu = game.Screen<MainMenuScreen>();
            menu.HandleInput(TestGame.TouchOn(menu, "Play Game"));
            game.Frames(30);
            return game;
        }

        [Fact]
        public void PlayGameStartsARound()
        {
            GameStateManagementGame game = StartRound();
            // The loading screen has removed itself, leaving only the two screens it was given.
            Assert.Equal(new[] { "BackgroundScreen", "GameplayScreen" }, game.ScreenNames());
            Assert.Single(game.Components.OfType<Ship>());
            Assert.NotEmpty(game.Components.OfType<Food>());
            Assert.NotEmpty(game.Components.OfType<Enemy>());
        }

        [Fact]
        public void ShipEatsFoodAndIsHitByEnemies()
        {
            GameStateManagementGame game = StartRound();
            Ship ship = game.Components.OfType<Ship>().Single();
            Food food = game.Components.OfType<Food>().First();
            Enemy enemy = game.Components.OfType<Enemy>().First();
            // Food on the ship makes its contains check true in the next GameplayScreen.Update,
            // which grows the ship and kills the food.
            food.setPosition(ship.getPosition());
            game.Frames(3);
            Assert.Equal(104, ship.getHealth());
            Assert.False(food.isAlive());
            enemy.setPosition(ship.getPosition());
            game.Frames(3);
            Assert.Equal(88, ship.getHealth());
            Assert.False(enemy.contains(ship.getBounds()));
        }

        [Fact]
        public void EatingTheLastFoodWinsAndEndsTheRound()
        {
            GameStateManagementGame game = StartRound();
            Ship ship = game.Components.OfType<Ship>().Single();
            // All food on the ship at once leaves foodLeft false after one update, so the round
            // loads the win screen and UnloadContent takes the ship, food and enemies out of the
            // components.
            foreach (Food food in game.Components.OfType<Food>())
            {
                food.setPosition(ship.getPosition());
            }
            game.Frames(30);
            Assert.Equal(new[] { "BackgroundScreen", "WinScreen" }, game.ScreenNames());
            Assert.DoesNotContain(game.Components, c => c is Ship || c is Food || c is Enemy);
        }

        [Fact]
        public void BackLeavesTheRoundForTheMainMenu()
        {
            GameStateManagementGame game = StartRound();
            // Back reaches GameplayScreen.HandleInput, which loads the backdrop and main menu.
            game.Screen<GameplayScreen>().HandleInput(TestGame.BackPress());
            game.Frames(30);
            Assert.Equal(new[] { "BackgroundScreen", "MainMenuScreen" }, game.ScreenNames());
        }

        [Fact]
        public void AWallSendsFoodBackAtHalfItsSpeedOncePerBounce()
        {
            // The food is never added to the components, so the test calls moveTowards, hitWall
            // and Update itself; it starts past the 480-pixel ScreenWidth.
            Food food = new Food(TestGame.StartFresh());
            food.setPosition(new Vector2(490, 100));
            food.Initialize();
            for (int i = 0; i < 80; i++)
            {
                food.moveTowards(new Vector2(1000, 100));
            }
            food.hitWall();
            food.Update(new GameTime());
            Assert.InRange(food.getBounds().X, 476, 477);
            // Past the wall again at once: pulled back, but not turned round a second time.
            food.setPosition(new Vector2(490, 100));
            food.hitWall();
            food.Update(new GameTime());
            Assert.InRange(food.getBounds().X, 476, 477);
        }

        [Fact]
        public void LeftAndTopWallsPutFoodAndEnemiesBackOnTheScreen()
        {
            GameStateManagementGame game = StartRound();
            Food food = game.Components.OfType<Food>().First();
            Enemy enemy = game.Components.OfType<Enemy>().First();
            // (-5, -5) is outside under isOutside, so the next update's hitWall should put both at
            // the top-left corner.
            food.setPosition(new Vector2(-5, -5));
            enemy.setPosition(new Vector2(-5, -5));
            game.Frames(3);
            Assert.Equal(Point.Zero, food.getBounds().Location);
            Assert.Equal(Point.Zero, enemy.getBounds().Location);
        }

        [Fact]
        public void FoodAndEnemiesReactOnlyWithin200Pixels()
        {
            GameStateManagementGame game = TestGame.StartFresh();
            Enemy enemy = new Enemy(game);
            Food food = new Food(game);
            enemy.Initialize();
            food.Initialize();
            // Each target is 201, then 200 pixels away, and both must move only at 200, so the
            // range includes 200.
            for (int reach = 201; reach >= 200; reach--)
            {
                for (int i = 0; i < 20; i++)
                {
                    enemy.moveTowards(new Vector2(reach, 0));
                    food.moveAway(new Vector2(0, reach));
                }
                enemy.Update(new GameTime());
                food.Update(new GameTime());
                Assert.Equal(reach == 200, enemy.getBounds().X > 0);
                Assert.Equal(reach == 200, food.getBounds().Y < 0);
            }
        }

        [Fact]
        public void ShrinkingStopsOnceTheSizeIsNotAboveZero()
        {
            // Ten shrinks on a ship outside any game loop check the health at which shrinking
            // stops.
            Ship ship = new Ship(TestGame.StartFresh());
            ship.Initialize();
            for (int i = 0; i < 10; i++)
            {
                ship.shrink();
            }
            // Size 50 drops by 8 to 2, once more to -6, and then stays.
            Assert.Equal(-12, ship.getHealth());
        }
    }
}
