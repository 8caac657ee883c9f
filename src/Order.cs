/*
 * Wraps a requested burger and derives its fuel and score rewards from its ingredients.
 */
using UnityEngine;

public class Order
{
    private Burger order;


    public Order(Burger order)
    {
        this.order = order;
    }

    public Burger GetOrder()
    {
        return order;
    }

    public int GetPoints()
    {
        return GetFuelPoints() * 10;
    }

    public int GetFuelPoints()
    {
        // Fuel is 2 × (1 + 3 per meat + 1 per other ingredient). For example, bun, meat, cheese,
        // bun gives 2 × (1+1+3+1+1) = 14 fuel and 140 points.
        int pts = 1;
        foreach (Ingredient ingredient in order.GetBurger())
        {
            pts += ingredient.Meat() ? 3 : 1;
        }

        return pts * 2;
    }

    public override string ToString()
    {
        string s = "";
        foreach (Ingredient ingredient in order.GetBurger())
        {
            s += ingredient +" ";
        }

        return s;
    }
}
