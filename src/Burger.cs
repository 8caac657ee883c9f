/*
 * A burger is an ordered list of ingredients in stacking order that the player picks up, merges
 * and hands in. Merging moves every ingredient from one burger into another and empties the
 * source. Equality compares ingredient types position by position. DoRender builds a UI object
 * with one image per ingredient, stepped vertically by each ingredient's offset.
 */
using System.Collections;
using System.Linq;
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class Burger : Pickupable
{
    private ArrayList burger = new ArrayList();

    public Burger()
    {
    }

    public Burger(Ingredient ing)
    {
        burger.Add(ing);
    }

    public Burger(ArrayList burger)
    {
        // Keeps the given list itself rather than a copy, so later Add calls also change the
        // caller's list.
        this.burger = burger;
    }

    public bool IsBurger()
    {
        return true;
    }

    public void Add(Burger add)
    {
        foreach (Ingredient o in add.GetBurger())
        {
            burger.Add(o);
        }

        // Leaves the merged-in burger empty, so its ingredients are no longer held by both
        // burgers.
        add.Clear();
    }

    public void Add(Ingredient ing)
    {
        burger.Add(ing);
    }

    public ArrayList GetBurger()
    {
        return burger;
    }

    public void Clear()
    {
        burger.Clear();
    }

    public override string ToString()
    {
        string s = "[";
        for (int i = 0; i < burger.Count; i++)
        {
            s += burger[i] + (i < burger.Count - 1 ? ", " : "");
        }

        return s + "]";
    }

    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        // Exact type match, so a subclass instance never compares equal to a Burger.
        if (obj.GetType() != typeof(Burger)) return false;
        ArrayList other = ((Burger) obj).GetBurger();
        if (other.Count != burger.Count) return false;
        // Equal when every position holds the same ingredient type; cooking state is ignored. For
        // example, [BunBottom, Meat, BunTop] equals another [BunBottom, Meat, BunTop] even if one
        // patty is burned.
        return !burger.Cast<object>().Where((t, i) => ((Ingredient) t).GetIngredient() != ((Ingredient) other[i]).GetIngredient()).Any();
    }

    public GameObject DoRender(float scale, bool ready = false)
    {
        Debug.Log("rendering a burger");
        GameObject parent = new GameObject();
        RectTransform parentTransform = parent.AddComponent<RectTransform>();
        parentTransform.anchorMin = Vector2.zero;
        parentTransform.anchorMax = Vector2.one;
        parentTransform.localScale = Vector3.one;
        parent.GetComponent<Transform>().localScale = Vector3.one;
        // Running vertical offset. The first layer sits 10 × scale below the origin, and each
        // layer shifts the next by its own offset. For example, scale 0.5 with offsets 20 then 15
        // gives layers at -5, 5 and 12.5.
        int offset = -10;
        foreach (Ingredient ing in burger)
        {
            GameObject child = new GameObject();
            RectTransform rectTransform = child.AddComponent<RectTransform>();
            rectTransform.anchorMin = Vector2.one * 0.5f;
            rectTransform.anchorMax = Vector2.one * 0.5f;
            rectTransform.pivot = Vector2.one * 0.5f;
            Image im = child.AddComponent<Image>();
            // With ready set, meat uses its finished sprite whatever its cooking state.
            im.sprite = ing.getSprite(ready);
            im.raycastTarget = false;
            im.SetNativeSize();
            Vector3 pos = child.GetComponent<Transform>().position;
            Vector3 newPos = new Vector3(pos.x, pos.y + offset * scale, pos.z);
            child.GetComponent<Transform>().position = newPos;
            offset += ing.getOffset();
            child.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
            child.GetComponent<RectTransform>().SetParent(parent.transform);
        }

        return parent;
    }
}
