/*
 * Contract for anything the player can carry and draw.
 */
using UnityEngine;

namespace DefaultNamespace
{
    public interface Pickupable
    {
        bool IsBurger();
        GameObject DoRender(float scale, bool ready);
    }
}
