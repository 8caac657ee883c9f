using DefaultNamespace;

public interface Interactable
{
    Pickupable OnClick();
    bool OnDrop(Pickupable burger);
    void Clear();
}
