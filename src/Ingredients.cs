/*
 * Scene component that passes its inspector-set sprite and offset arrays to Ingredient's static
 * storage on Start.
 */
using DefaultNamespace;
using UnityEngine;

public class Ingredients : MonoBehaviour
{
    public Sprite[] sprites;
    public Sprite[] meatSprites;
    public int[] offsets;


    private void Start()
    {
        Ingredient.setup(sprites, meatSprites, offsets);
    }
}
