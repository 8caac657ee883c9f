/*
 * Holds the open orders, generates random ones, checks handed-in burgers against them and draws
 * them in a two-by-two grid. A drop succeeds only if every ingredient is ready and the burger
 * matches an open order's ingredient sequence. The first matching order is then removed and its
 * score and fuel are credited to the GameManager. Every change redraws all orders from scratch.
 * GameManager decides when to create orders and stops at four.
 */
using System;
using System.Collections;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class OrderStation : MonoBehaviour, Interactable
{
    /// <summary>
    /// Order objects in arrival order; an order's index decides its grid cell.
    /// </summary>
    private ArrayList orders = new ArrayList();
    public GameManager gameManager;
    public GameObject orderRender;
    public int orderXOffset;
    public int orderYOffset;
    public int startX;
    public int startY;
    private System.Random random = new System.Random();
    public Sprite orderBackGround;


    public Pickupable OnClick()
    {
        // Clicking the order board never picks anything up.
        return null;
    }

    public bool OnDrop(Pickupable item)
    {
        if (!item.IsBurger()) return false;
        foreach (Ingredient ing in ((Burger) item).GetBurger())
        {
            // Non-meat ingredients always report ready, so only patties can block a hand-in; one
            // undercooked or burned patty rejects the whole burger.
            if (!ing.Ready())
            {
                return false;
            }
        }
        
        int i = -1;
        for (int j = 0; j < orders.Count; j++)
        {
            // Burger.Equals compares ingredient types in sequence, so only an exact stack matches.
            if (((Order)orders[j]).GetOrder().Equals(item))
            {
                i = j;
                break;
            }
        }

        if (i == -1) return false;
        gameManager.IncreaseScore(((Order) orders[i]).GetPoints());
        gameManager.IncreaseFuel(((Order) orders[i]).GetFuelPoints());
        // Removing an order shifts later orders down one index, which moves them to new cells on
        // the redraw.
        orders.RemoveAt(i);
        UpdateBurgers();
        Music.music.orderCompleteSound();
        return true;
    }

    public void CreateOrder()
    {
        Order order = new Order(new Burger(GetRandomBurger()));
        orders.Add(order);
        Music.music.newOrderSound();
        UpdateBurgers();
    }

    public ArrayList GetRandomBurger()
    {
        ArrayList burger = new ArrayList();
        burger.Add(new Ingredient(Ingredient.Ingredients.BunBottom));
        // Unity's integer Range excludes the maximum, so each burger gets 1 to 4 fillings between
        // the buns.
        int num = Random.Range(1, 5);
        Ingredient.Ingredients prev = Ingredient.Ingredients.BunBottom;
        Array values = Enum.GetValues(typeof(Ingredient.Ingredients));
        for (int i = 0; i < num; i++)
        {
            // Rerolls BunTop and any repeat of the previous layer, so two identical fillings never
            // touch. BunBottom can still appear as a filling, but not directly above the bottom
            // bun.
            Ingredient.Ingredients next = (Ingredient.Ingredients) values.GetValue(random.Next(values.Length));
            while (next == Ingredient.Ingredients.BunTop || next == prev)
            {
                next = (Ingredient.Ingredients) values.GetValue(random.Next(values.Length));
            }

            prev = next;
            burger.Add(new Ingredient(next));
        }

        burger.Add(new Ingredient(Ingredient.Ingredients.BunTop));

        bool hasMeat = false;
        foreach (Ingredient item in burger)
        {
            if (item.GetIngredient() == (int) Ingredient.Ingredients.Meat) hasMeat = true;
        }

        // A burger without meat is discarded and regenerated recursively until one contains meat.
        return hasMeat ? burger : GetRandomBurger();
    }

    public void UpdateBurgers()
    {
        // Clears every drawn order before redrawing the full list.
        foreach (Transform child in orderRender.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < orders.Count; i++)
        {
            renderBurger(((Order)orders[i]).GetOrder(),i);
        }
    }

    public void renderBurger(Burger burger, int i)
    {
        // ready draws patties with their finished sprite.
        GameObject burgerToRender = burger.DoRender(.6f, true);

        foreach (Image im in burgerToRender.GetComponentsInChildren<Image>())
        {
            im.SetNativeSize();
        }

        foreach (RectTransform rt in burgerToRender.GetComponentsInChildren<RectTransform>())
        {
            rt.localScale = new Vector3(.6f, .6f, .6f);
        }

        Image backGround = burgerToRender.AddComponent<Image>();
        // Gives the drawn order the tag that Player's click handling filters on.
        burgerToRender.tag = "Interractable";
        backGround.sprite = orderBackGround;
        backGround.raycastTarget = false;
        
        burgerToRender.GetComponent<Transform>().SetParent(orderRender.transform);
        Vector3 anchorPos = new Vector3(0, 0, 0);
        // Even indices sit at startX and odd ones at startX + orderXOffset; indices 2 and up move
        // down by orderYOffset. For example, i = 3 gives (startX + orderXOffset, startY -
        // orderYOffset).
        anchorPos.x = startX + (i % 2) * orderXOffset;
        anchorPos.y = startY - (i >= 2 ? orderYOffset : 0);
        RectTransform rect = burgerToRender.GetComponent<RectTransform>();
        rect.localPosition = anchorPos;
        rect.anchorMin = new Vector2(0, 0);
        rect.anchorMax = new Vector2(1, 1);
        rect.localScale = new Vector3(.9f, .9f, .9f);
        // With anchors spanning the parent, zero offsets on all four edges stretch the order over
        // its anchor box.
        SetBottom(rect,0);
        SetLeft(rect, 0);
        SetRight(rect, 0);
        SetTop(rect, 0);
        
        // Anchors pick the quadrant: index 0 is top-left, 1 top-right, 2 bottom-left, and any
        // other index bottom-right.
        if (i == 0)
        {
            rect.anchorMin = new Vector2(0, 0.5f);
            rect.anchorMax = new Vector2(0.5f, 1);
        }else if (i == 1)
        {
            rect.anchorMin = new Vector2(0.5f, 0.5f);
            rect.anchorMax = new Vector2(1, 1);
        }else if (i == 2)
        {
            rect.anchorMin = new Vector2(0f, 0f);
            rect.anchorMax = new Vector2(.5f, .5f);
        }
        else
        {
            rect.anchorMin = new Vector2(.5f, 0f);
            rect.anchorMax = new Vector2(1, 0.5f);
        }
    }

    public int GetOrderCount()
    {
        return orders.Count;
    }

    public void Clear()
    {
    }

    /// <summary>
    /// Sets the left bound of this RectTransform
    /// </summary>
    /// <param name="rt"></param>
    /// <param name="left"></param>
    public static void SetLeft(RectTransform rt, float left)
    {
        rt.offsetMin = new Vector2(left, rt.offsetMin.y);
    }

    /// <summary>
    /// Sets the right bound of this RectTransform
    /// </summary>
    /// <param name="rt"></param>
    /// <param name="right"></param>
    public static void SetRight(RectTransform rt, float right)
    {
        // offsetMax is measured from the top-right anchor, so an inward inset is negated.
        rt.offsetMax = new Vector2(-right, rt.offsetMax.y);
    }

    /// <summary>
    /// Sets the top bound of this RectTransform
    /// </summary>
    /// <param name="rt"></param>
    /// <param name="top"></param>
    public static void SetTop(RectTransform rt, float top)
    {
        rt.offsetMax = new Vector2(rt.offsetMax.x, -top);
    }

    /// <summary>
    /// Sets the bottom bound of this RectTransform
    /// </summary>
    /// <param name="rt"></param>
    /// <param name="bottom"></param>
    public static void SetBottom(RectTransform rt, float bottom)
    {
        rt.offsetMin = new Vector2(rt.offsetMin.x, bottom);
    }
}
