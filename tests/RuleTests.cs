/*
 * Checks the game's rules by calling its classes directly in the test process, with no scene built
 * and no frame run. Parallel runs are off because these tests share static state, such as
 * Music.music and the engine's root list that each new GameObject joins.
 */
using System.Collections;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
    [Fact]
    public void MeatCooksOneSideAtATimeAndIsDoneOnlyWhenBothAre()
    {
        // Gives the static Music.music an instance before any Ingredient is made.
        Music.music = new GameObject().AddComponent<Music>();
        Ingredient meat = new Ingredient(Ingredient.Ingredients.Meat);
        Assert.Equal(1, meat.State());
        meat.updateMeat(10);
        // Raw meat is state 1, and 10 s give state 3. Then a flip gives 2, 10 s more make it
        // ready, and a further 10 s give 4.
        Assert.Equal(3, meat.State());
        Assert.True(meat.FlipMeat());
        Assert.Equal(2, meat.State());
        meat.updateMeat(10);
        Assert.True(meat.Ready());
        meat.updateMeat(10);
        Assert.Equal(4, meat.State());

        Ingredient cheese = new Ingredient(Ingredient.Ingredients.Cheese);
        // Non-meat ingredients never cook or flip and count as ready from the start.
        Assert.False(cheese.updateMeat(10));
        Assert.False(cheese.FlipMeat());
        Assert.True(cheese.Ready());
    }

    [Fact]
    public void BurgersAreEqualWhenTheirIngredientsMatchInOrder()
    {
        Burger burger = Make(Ingredient.Ingredients.BunBottom, Ingredient.Ingredients.Meat, Ingredient.Ingredients.BunTop);
        Ingredient cooked = new Ingredient(Ingredient.Ingredients.Meat);
        // 30 s leave this patty burned, yet the burgers must still compare equal, so equality
        // checks only ingredient kinds and their order.
        cooked.updateMeat(30);
        Burger same = new Burger(new ArrayList { new Ingredient(Ingredient.Ingredients.BunBottom), cooked, new Ingredient(Ingredient.Ingredients.BunTop) });
        Assert.True(burger.Equals(same));
        Assert.False(burger.Equals(Make(Ingredient.Ingredients.BunBottom, Ingredient.Ingredients.BunTop, Ingredient.Ingredients.Meat)));
        Assert.False(burger.Equals(Make(Ingredient.Ingredients.BunBottom, Ingredient.Ingredients.Meat)));
        Assert.False(burger.Equals(null));
    }

    [Fact]
    public void AnOrderEarnsTwoFuelPerPlainIngredientAndSixPerMeatAndTenTimesThatInPoints()
    {
        Order order = new Order(Make(Ingredient.Ingredients.BunBottom, Ingredient.Ingredients.Meat, Ingredient.Ingredients.Cheese, Ingredient.Ingredients.BunTop));
        // Four ingredients with one meat give (1 + 4 + 2 × 1) × 2 = 14 fuel, the same sum JobTests
        // uses, and ten times that in points, 140.
        Assert.Equal(14, order.GetFuelPoints());
        Assert.Equal(140, order.GetPoints());
    }

    private static Burger Make(params Ingredient.Ingredients[] ingredients)
    {
        Burger burger = new Burger();
        foreach (Ingredient.Ingredients ingredient in ingredients)
        {
            burger.Add(new Ingredient(ingredient));
        }

        return burger;
    }
}
