/*
 * Plays whole jobs of the game through the example program. Each test starts a fresh process
 * through Game, feeds it commands, and checks the printed canvas tree and "sound:" lines. Timings
 * count frames of 0.1 s, so "wait 3" is 30 frames. Tests that begin with Game.Started are already
 * in the game scene but have run no frame in it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// One test a job of the game, played through the example.
public class JobTests
{
    [Fact]
    public void SplashLoadsTheMenuAfterTwoPointFourSeconds()
    {
        using Game game = new Game();
        // At 2.3 s the splash still shows and 0.3 s later the Play button does, so the scene
        // changes between frame 23 and frame 26.
        Assert.Contains("Splash [Splash]", game.Show("wait 2.3"));
        Assert.Contains("Play \"Play\"", game.Show("wait 0.3"));
    }

    [Fact]
    public void MenuAndGameOverButtonsLoadTheirScenesAndQuitEnds()
    {
        using Game game = new Game();
        Assert.Contains("Stove1", game.Show("wait 3", "press Play"));
        // With no order served, 101 s of frames bring the GameOver panel up.
        Assert.Contains("GameOver [GameOver]", game.Show("wait 101"));
        string retried = game.Show("press Retry", "wait 1");
        // Retry builds a fresh game scene, so after 1 s fuel reads 99% again and the panel is
        // gone.
        Assert.Contains("Soul fuel 99%", retried);
        Assert.DoesNotContain("GameOver", retried);
        Assert.Contains("Quit \"Quit\"", game.Show("wait 101", "press Menu"));
        // Quit ends the process after its line is printed, so Do stops at the end of the output
        // stream rather than at "cannot end".
        Assert.EndsWith("Clicked quit\n", game.Do("press Quit"));
    }

    [Fact]
    public void OneMusicPlaysOnAcrossScenesAndEachActionSounds()
    {
        using Game game = new Game();
        string start = game.Do("wait 3", "press Play", "wait 1");
        // The splash, menu and game scenes each build a Music object, yet the test expects the
        // background music to start only once.
        Assert.Single(Regex.Matches(start, "sound: backgroundMusic"));
        Assert.Contains("sound: newOrder", start);
        string actions = game.Do("click Meat", "click Meat", "click Meat", "click Stove1", "click Spatula", "click Stove1");
        // Clicking the meat station while holding meat gives it back, hence pickUp and drop before
        // the meat goes onto the stove. Then the spatula is picked up and used on the stove to
        // flip the patty.
        Assert.Equal(new[] { "pickUp", "drop", "pickUp", "drop", "pickUp", "flip" }, Regex.Matches(actions, "sound: (pickUp|drop|flip)").Select(m => m.Groups[1].Value));
        Assert.Contains("sound: gameOver", game.Do("wait 100"));
    }

    [Fact]
    public void StationsGiveTheirIngredientAndTakeOnlyItBack()
    {
        using Game game = Game.Started();
        Assert.Contains("[Meat-Raw]", Game.Held(game.Show("click Meat")));
        Assert.Contains("Cursor [Cursor]", Game.Held(game.Show("click Meat")));
        // While cheese is held, a click on the meat station neither swaps it nor takes it.
        Assert.Contains("[Cheese]", Game.Held(game.Show("click Cheese", "click Meat")));
    }

    [Fact]
    public void StoveCooksOneRawPattyAndGivesItBack()
    {
        using Game game = Game.Started();
        Assert.Contains("[Cheese]", Game.Held(game.Show("click Cheese", "click Stove1")));
        // The first click hands the cheese back. The patty's sprite appears only after a frame has
        // run with the patty on the stove.
        Assert.Contains("Patty [Meat-Raw]", game.Show("click Cheese", "click Meat", "click Stove1", "wait 0.1"));
        // An occupied stove refuses a second patty.
        Assert.Contains("[Meat-Raw]", Game.Held(game.Show("click Meat", "click Stove1")));
        // After the held meat is returned, 10 s on the stove move the patty from raw to the other
        // side seared.
        Assert.Contains("Patty [Meat-SearOtherSide]", game.Show("click Meat", "wait 10"));
        string canvas = game.Show("wait 10", "click Stove1", "wait 0.1");
        // Another 10 s burn the patty, and taking it leaves the stove's Patty image printed with
        // no sprite.
        Assert.Contains("  Stove1 [Stove1]\n    Patty\n", canvas);
        Assert.Contains("[Meat-Burned]", Game.Held(canvas));
    }

    [Fact]
    public void SpatulaFlipsThePattyAndGoesBackToItsPlace()
    {
        using Game game = Game.Started();
        string canvas = game.Show("click Meat", "click Stove1", "wait 10", "click Spatula");
        // Picking up the spatula hides its sprite at its place while the player holds it.
        Assert.Contains("  Spatula\n", canvas);
        Assert.Contains("[Spatula]", Game.Held(canvas));
        Assert.Contains("Flipped meat", game.Do("click Stove1"));
        // The BurgerBuilder ignores a click while the spatula is held, and the flipped patty now
        // shows one side seared.
        canvas = game.Show("click BurgerBuilder");
        Assert.Contains("Patty [Meat-SearOneSide]", canvas);
        Assert.Contains("[Spatula]", Game.Held(canvas));
        canvas = game.Show("wait 10", "click Spatula");
        Assert.Contains("Patty [Meat-Done]", canvas);
        Assert.Contains("Spatula [Spatula]", canvas);
        // Clicking the spatula's place puts it back and the cursor shows again.
        Assert.Contains("Cursor [Cursor]", Game.Held(canvas));
    }

    [Fact]
    public void BurgerBuilderStacksAndGivesTheWholeStack()
    {
        using Game game = Game.Started();
        Assert.Contains("Cursor [Cursor]", Game.Held(game.Show("click BurgerBuilder")));
        string stack = "    New Game Object\n      New Game Object [BunBottom]\n      New Game Object [Cheese]\n";
        // Each added ingredient becomes an unnamed child of one unnamed stack node, bottom first.
        Assert.Contains("BurgerBuilder [BurgerBuilder]\n" + stack, game.Show("click BunBottom", "click BurgerBuilder", "click Cheese", "click BurgerBuilder"));
        string canvas = game.Show("click BurgerBuilder");
        // Taking the burger leaves the builder's empty stack node behind and moves the ingredients
        // to the player.
        Assert.Contains("BurgerBuilder [BurgerBuilder]\n    New Game Object\n  Trashcan", canvas);
        Assert.Contains("  Player\n" + stack, canvas);
    }

    [Fact]
    public void OrdersComeFromTheFirstFrameUpToFour()
    {
        using Game game = Game.Started();
        // One order exists after the first frame, and 90 s later the count has stopped at four.
        Assert.Single(Game.Orders(game.Show("wait 0.1")));
        List<List<string>> orders = Game.Orders(game.Show("wait 90"));
        Assert.Equal(4, orders.Count);
        foreach (List<string> order in orders)
        {
            Assert.Equal("BunBottom", order[0]);
            Assert.Equal("BunTop", order.Last());
            Assert.InRange(order.Count, 3, 6);
            Assert.Contains("Meat-Done", order);
            Assert.DoesNotContain(order.Skip(1).SkipLast(1), i => i == "BunTop");
            // Adjacent items must differ, except the last pair, because i stops before it.
            for (int i = 0; i < order.Count - 2; i++)
            {
                Assert.NotEqual(order[i], order[i + 1]);
            }
        }
    }

    [Fact]
    public void ServingTheBurgerOfAnOrderEarnsItsPointsAndFuel()
    {
        using Game game = Game.Started();
        List<string> order = Game.Orders(game.Show("wait 0.1"))[0];
        string[] stoves = { "Stove1", "Stove2" };
        // Both patties cook for 10.5 s and the spatula flips each one. The spatula is then put
        // back, and 10.5 s more finish both patties.
        game.Do("click Meat", "click Stove1", "click Meat", "click Stove2", "wait 10.5", "click Spatula", "click Stove1", "click Stove2", "click Spatula", "wait 10.5");
        int meats = 0;
        foreach (string ingredient in order)
        {
            // Meats are taken from Stove1 and then Stove2, and other items from their stations.
            // Each is added to the builder in the order's bottom-first sequence.
            game.Do(ingredient == "Meat-Done" ? "click " + stoves[meats++] : "click " + ingredient, "click BurgerBuilder");
        }

        string before = game.Show("click BurgerBuilder");
        int fuel = int.Parse(Regex.Match(before, "Soul fuel (\\d+)%").Groups[1].Value);
        string output = game.Do("click OrderStation", "show");
        // For BunBottom, Meat, Cheese, BunTop, a count of 4 and one meat give (1 + 4 + 2) × 2 = 14
        // fuel, and the score is ten times that, 140.
        int fuelPoints = (1 + order.Count + 2 * meats) * 2;
        Assert.Contains("sound: orderComplete", output);
        Assert.Contains("Score \"Score: " + fuelPoints * 10 + "\"", output);
        // The serving frame may drain one percent, so either value passes.
        Assert.Matches("Soul fuel (" + (fuel + fuelPoints - 1) + "|" + (fuel + fuelPoints) + ")%", output);
        // Exactly one order equal to the served burger goes away, even when several matching
        // orders are shown.
        Assert.Equal(Game.Orders(before).Count(o => o.SequenceEqual(order)) - 1, Game.Orders(output).Count(o => o.SequenceEqual(order)));
    }

    [Fact]
    public void ServingRefusesUncookedOrBurnedMeatAndBurgersNoOrderAsksFor()
    {
        using Game game = Game.Started();
        Assert.Contains("[Meat-Raw]", Game.Held(game.Show("click Meat", "click OrderStation")));
        // The raw meat still held goes on the stove, burns in 20 s and is taken back, and the
        // order station refuses it too.
        Assert.Contains("[Meat-Burned]", Game.Held(game.Show("click Stove1", "wait 20", "click Stove1", "click OrderStation")));
        // After the trashcan empties the hand, a lone bottom bun matches no order and stays held,
        // so the score stays at 0.
        string canvas = game.Show("click Trashcan", "click BunBottom", "click OrderStation");
        Assert.Contains("[BunBottom]", Game.Held(canvas));
        Assert.Contains("Score \"Score: 0\"", canvas);
    }

    [Fact]
    public void TrashcanTakesAnyBurgerButNotTheSpatula()
    {
        using Game game = Game.Started();
        Assert.Contains("Cursor [Cursor]", Game.Held(game.Show("click Cheese", "click Trashcan")));
        // The trashcan leaves the spatula in hand.
        Assert.Contains("[Spatula]", Game.Held(game.Show("click Spatula", "click Trashcan")));
    }

    [Fact]
    public void FuelDrainsUntilTheGameEndsAndTimeStops()
    {
        using Game game = Game.Started();
        string canvas = game.Show("wait 1");
        Assert.Contains("Score \"Score: 0\"", canvas);
        Assert.Contains("Fuel \"Soul fuel 99%\"", canvas);
        // Fuel drops about one percent a second, so it reads 49 or 50 after a further 50 s.
        Assert.Matches("Soul fuel (49|50)%", game.Show("wait 49"));
        // Fuel runs out while raw meat is held.
        Assert.Contains("sound: gameOver", game.Do("click Meat", "wait 51"));
        canvas = game.Show("wait 5");
        // Five more seconds leave fuel at 0% with the panel still up.
        Assert.Contains("Fuel \"Soul fuel 0%\"", canvas);
        Assert.Contains("GameOver [GameOver]", canvas);
        // After game over the held meat is gone and the cursor shows again.
        Assert.Contains("Cursor [Cursor]", Game.Held(canvas));
    }
}
