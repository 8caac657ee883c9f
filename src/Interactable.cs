/*
 * Contract for stations: OnClick hands out an item or null, and OnDrop reports whether the held
 * item was taken.
 */
using DefaultNamespace;

public interface Interactable
{
    Pickupable OnClick();
    bool OnDrop(Pickupable item);
    void Clear();
}
