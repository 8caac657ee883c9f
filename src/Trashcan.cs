/*
 * Disposal point: clicking gives nothing, and any dropped burger is accepted so the player lets go
 * of it, while other items are refused.
 */
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class Trashcan : MonoBehaviour, Interactable
{
    public Pickupable OnClick()
    {
        return null;
    }

    public bool OnDrop(Pickupable item)
    {
        return item.IsBurger();
    }

    public void Clear()
    {
    }
}
