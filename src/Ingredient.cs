/*
 * Holds one ingredient's type and, for meat, the cooking time on each of its two sides. Sprites
 * and stacking offsets sit in static arrays that setup fills and that are indexed by enum value.
 * They must therefore be set before any rendering and follow the enum order. Meat cooks only on
 * the side that is down, flipping switches sides, and State turns the two timers into raw, seared,
 * done or burned.
 */
using UnityEngine;

public class Ingredient
{
    public enum Ingredients
    {
        Meat,
        BunTop,
        Cheese,
        Mushrooms,
        Peppers,
        Pufferfish,
        BunBottom
    }

    private enum States
    {
        /// <summary>
        /// These values index meatSprites, so that array must follow this order.
        /// </summary>
        Done = 0,
        Raw = 1,
        SearOneSide = 2,
        SearOtherSide = 3,
        Burned = 4
    }

    private static string[] enumStrings = new string[]
    {
        "Meat", "BunTop", "Cheese", "Mushrooms", "Peppers", "Pufferfish", "BunBottom"
    }; // matches the enum
    private static Sprite[] sprites;
    private static Sprite[] meatSprites;
    private static int[] offsets;

    private Ingredients ingredient;

    public int secondsUntilDone = 10;
    public int secondsUntilBurned = 20;
    /// <summary>
    /// Seconds cooked on each side; the entry at index side is the one currently cooking.
    /// </summary>
    private float[] cookedTime = new float[2];
    private bool isMeat = false;
    private int side = 0;
    private int state;

    public static void setup(Sprite[] sprites, Sprite[] meatSprites, int[] offsets)
    {
        Ingredient.sprites = sprites;
        Ingredient.meatSprites = meatSprites;
        Ingredient.offsets = offsets;
    }

    public Ingredient(Ingredients type)
    {
        ingredient = type;
        isMeat = type == Ingredients.Meat;
    }

    public bool Meat()
    {
        return isMeat;
    }

    public bool updateMeat(float time)
    {
        if (!isMeat) return false;
        cookedTime[side] += time;
        return true;
    }

    public int State()
    {
        if (!isMeat) return (int) States.Done;
        if (cookedTime[0] < secondsUntilDone && cookedTime[1] < secondsUntilDone)
        {
            return (int) States.Raw;
        }

        // side ^ 1 is the other side. The result depends on which side is down. With the defaults,
        // [12, 3] is SearOneSide with side 1 down and SearOtherSide with side 0 down. [12, 11] is
        // Done, and any side at 20 or more is Burned.
        if (cookedTime[side] < secondsUntilDone && cookedTime[side ^ 1] < secondsUntilBurned)
        {
            return (int) States.SearOneSide;
        }

        if (cookedTime[side] < secondsUntilBurned && cookedTime[side ^ 1] < secondsUntilDone)
        {
            return (int) States.SearOtherSide;
        }

        if (cookedTime[0] < secondsUntilBurned && cookedTime[1] < secondsUntilBurned)
        {
            return (int) States.Done;
        }

        return (int) States.Burned;
    }

    public bool Ready()
    {
        return State() == (int) States.Done;
    }

    public bool FlipMeat()
    {
        if (!isMeat)
        {
            return false;
        }

        Music.music.flipSound();
        // XOR toggles between 0 and 1.
        side ^= 1;
        return true;
    }

    public override string ToString()
    {
        return enumStrings[(int) ingredient];
    }

    public int GetIngredient()
    {
        return (int) ingredient;
    }

    public Sprite getSprite(bool ready = false)
    {
        if (!isMeat)
        {
            return sprites[GetIngredient()];
        }

        // Meat picks its sprite by cooking state; ready forces the Done sprite.
        return meatSprites[ready? (int) States.Done:State()];
    }

    public int getOffset()
    {
        return offsets[GetIngredient()];
    }
}
