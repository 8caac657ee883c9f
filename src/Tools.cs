/*
 * Spatula holder and the spatula item it hands out. The holder lends its one spatula and hides its
 * own image while it is out. It takes back any non-burger item and shows the image again. The
 * spatula renders its sprite at three times the requested scale, with a pivot set from the
 * inspector offsets.
 */
using DefaultNamespace;
using UnityEngine;
using UnityEngine.UI;

public class SpatulaScript : MonoBehaviour, Interactable
{
    private Spatula spatula;
    private Image image;
    private bool isMine;
    public float xOffset;
    public float yOffset;

    private void Start()
    {
        image = GetComponent<Image>();
        spatula = new Spatula(image.sprite,xOffset,yOffset);
        // The spatula is created once here, so every pickup hands out the same instance.
        isMine = true;
    }

    public Pickupable OnClick()
    {
        if (!isMine) return null;
        isMine = false;
        Color col = image.color;
        col.a = 0f;
        image.color = col;
        return spatula;
    }

    public bool OnDrop(Pickupable item)
    {
        // Any non-burger is accepted as the spatula's return; burgers are refused.
        if (item.IsBurger()) return false;
        isMine = true;
        Color col = image.color;
        col.a = 255f;
        image.color = col;
        return true;
    }

    public void Clear()
    {
    }
}

public class Spatula : Pickupable
{
    private Sprite sprite;
    private float xOffset;
    private float yOffset;
    public Spatula(Sprite sprite, float xOffset, float yOffset)
    {
        this.sprite = sprite;
        Debug.Log(xOffset);
        this.xOffset = xOffset;
        this.yOffset = yOffset;
    }

    public bool IsBurger()
    {
        return false;
    }

    public GameObject DoRender(float scale, bool ready = false)
    {
        Debug.Log(xOffset + " " + yOffset);
        scale *= 3f;
        GameObject parent = new GameObject();
        // Adding an Image also adds a RectTransform, which the pivot line below relies on.
        Image im = parent.AddComponent<Image>();
        im.sprite = sprite;
        im.GetComponent<Transform>().localScale = new Vector3(scale, scale, scale);
        im.raycastTarget = false;
        // The pivot is normalized, with (0, 0) bottom-left and (1, 1) top-right, so the offsets
        // choose which point of the sprite sits at the pointer.
        parent.GetComponent<RectTransform>().pivot  = new Vector2(xOffset, yOffset);
        
        return parent;
    }
}
