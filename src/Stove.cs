/*
 * Cooking slot for one patty. While empty it accepts only a single-meat burger, GameManager
 * advances the patty's timer through UpdateBurger, and Update shows the state sprite or hides the
 * image. Dropping a non-burger item, such as the spatula, on an occupied stove flips the patty
 * without taking the item. Clicking returns the burger and empties the stove.
 */
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class Stove : MonoBehaviour, Interactable
{
    private Burger burger;
    private Ingredient meat;
    public Image image;
    public Sprite [] sprites;

    public void Update()
    {
        // The image is visible only while a patty is present.
        if (meat != null)
        {
            Color c = image.color;
            c.a = 255f;
            image.color = c;
            image.sprite = meat.getSprite();
        }
        else
        {
            Color c = image.color;
            c.a = 0f;
            image.color = c;
            image.sprite = null;
        }
    }
    public Pickupable OnClick()
    {
        Burger brgr = burger;
        Clear();
        // Returns null when the stove is empty.
        return brgr;
    }

    public bool OnDrop(Pickupable item)
    {
        if (burger != null)
        {
            if (!item.IsBurger())
            {
                FlipBurger();
            }

            // Returns false even after a flip, so the player keeps holding the spatula.
            return false;
        }

        if (!item.IsBurger()) return false;
        Burger b = (Burger) item;
        var bb = b.GetBurger();
        // Only a burger that is exactly one meat ingredient can be placed.
        if (bb == null || bb.Count != 1 || !((Ingredient) bb[0]).Meat())
        {
            return false;
        }

        burger = b;
        // Keeps a direct reference to the patty, so cooking and flipping change the same
        // Ingredient the burger carries.
        meat = (Ingredient) b.GetBurger()[0];
        return true;
    }

    public void Clear()
    {
        burger = null;
        meat = null;
    }

    public void UpdateBurger(float time)
    {
        if(meat !=null)meat.updateMeat(time);
    }

    public void FlipBurger()
    {
        if (meat != null) Debug.Log("Flipped meat");
        meat?.FlipMeat();
    }
}
