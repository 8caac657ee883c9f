using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class Trashcan : MonoBehaviour, Interactable
{
    public Pickupable OnClick()
    {
        return null;
    }

    public bool OnDrop(Pickupable burger)
    {
        return burger.IsBurger();
    }

    public void Clear()
    {
    }
}
