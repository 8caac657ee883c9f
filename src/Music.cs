/*
 * Keeps a single audio player alive across scene loads through the static music field; any later
 * instance destroys itself in Awake. Background music restarts whenever it stops, and each sound
 * method plays its clip only when one is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class Music : MonoBehaviour
{
    public static Music music;
    public AudioSource backgroundMusic;
    public AudioSource drop;
    public AudioSource pickUp;
    public AudioSource orderComplete;
    public AudioSource newOrder;
    public AudioSource gameOver;
    public AudioSource flip;

    private void Awake()
    {
        Debug.Log(music);
        if (music != null)
        {
            Destroy(gameObject);
            return;
        }

        music = this;
        // Lets this object survive scene changes. The check above removes the copy created when a
        // scene containing it is loaded again.
        DontDestroyOnLoad(this);
    }

    private void Update()
    {
        if (!backgroundMusic.isPlaying) backgroundMusic.Play();
    }

    public void dropSound()
    {
        if (drop != null) drop.Play();
    }

    public void pickUpSound()
    {
        if (pickUp != null) pickUp.Play();
    }

    public void orderCompleteSound()
    {
        if (orderComplete != null) orderComplete.Play();
    }

    public void newOrderSound()
    {
        if (newOrder != null) newOrder.Play();
    }

    public void gameOverSound()
    {
        if (gameOver != null) gameOver.Play();
    }
    public void flipSound()
    {
        if (flip != null) flip.Play();
    }
}
