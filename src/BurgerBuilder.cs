/*
 * Assembly station that stacks each dropped burger onto one growing burger and redraws it at 0.4
 * scale as its only child. Clicking hands back the whole stack and starts a new empty one.
 */
using System;
using DefaultNamespace;
using UnityEngine;


public class BurgerBuilder : MonoBehaviour, Interactable
{
    private Burger burgerBuild = new Burger();

    public Pickupable OnClick()
    {
        Burger click = burgerBuild;
        Clear();
        UpdateBurgerBuilder();
        // An empty builder returns null, so the click picks up nothing.
        return click.GetBurger().Count == 0 ? null : click;
    }

    public bool OnDrop(Pickupable item)
    {
        if (item == null) throw new Exception("On click without an item");
        if (!item.IsBurger()) return false;
        burgerBuild.Add((Burger) item);
        UpdateBurgerBuilder();
        return true;
    }

    public void Clear()
    {
        burgerBuild = new Burger();
    }


    public void UpdateBurgerBuilder()
    {
        Debug.Log("updating burger builder " + burgerBuild.GetBurger().Count);
        GameObject burgerToRender = burgerBuild.DoRender(0.4f);
        // Destroy runs at the end of the frame, so the new render is parented only after this
        // loop, which keeps it out of the loop.
        foreach (Transform child in gameObject.transform)
        {
            Destroy(child.gameObject);
        }

        burgerToRender.GetComponent<Transform>().SetParent(gameObject.transform);
        burgerToRender.GetComponent<Transform>().localPosition = Vector3.zero;
    }
}
