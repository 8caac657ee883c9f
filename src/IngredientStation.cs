/*
 * Dispenser that hands out a new one-ingredient burger of its configured type on each click. A
 * drop is accepted only when it is exactly one ingredient of that same type, so the player can put
 * an unused ingredient back.
 */
using System.Collections;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class IngredientStation : MonoBehaviour, Interactable
{
    public Ingredient.Ingredients ingredient;

    public Pickupable OnClick()
    {
        return new Burger(new Ingredient(ingredient));
    }

    public bool OnDrop(Pickupable item)
    {
        if (!item.IsBurger()) return false;
        ArrayList c = ((Burger) item).GetBurger();
        return c.Count == 1 && ((Ingredient) c[0]).GetIngredient() == (int) ingredient;
    }

    public void Clear()
    {
    }
}
