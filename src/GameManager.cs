/*
 * Runs one round frame by frame. Each frame it advances cooking on every stove, spawns orders on a
 * shrinking random timer while fewer than four are open, drains fuel and refreshes the score and
 * fuel labels. Running out of fuel ends the round by pausing time and showing the game-over panel.
 * The static gameInProgress flag tells Player to drop what it holds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    private int score = 0;
    private Order[] orders;
    public Stove[] stoves;
    public OrderStation orderStation;
    /// <summary>
    /// Starts at 0, so the first order appears on the first frame.
    /// </summary>
    private float timeToNext;
    public float maxTimeToNext = 30f;
    public float maxTimeToNextDecrease = .5f;
    private float fuel = 100f;
    private float maxFuel = 100f;
    public static bool gameInProgress = false;
    public Text scoreText;
    public Text fuelText;
    public GameObject gameOverPanel;

    void Awake()
    {
        gameInProgress = true;
        // Undoes the pause from an earlier EndGame, since timeScale is global and carries over
        // between scene loads.
        Time.timeScale = 1;
        gameOverPanel.SetActive(false);    
    }
    

    void Update()
    {
        float time = Time.deltaTime;
        UpdateStove(time);
        UpdateOrder();
        UpdateFuel();
        UpdateUI();
    }

    public void IncreaseScore(int increase)
    {
        score += increase;
    }

    public void UpdateFuel()
    {
        // Drains one unit per second, so a full tank of 100 lasts 100 seconds without deliveries.
        fuel -= Time.deltaTime;
        if (fuel < 0 && gameInProgress)
        {
            EndGame("Ran out of fuel!");
        }
    }

    public void IncreaseFuel(int increase)
    {
        fuel = Math.Min(fuel + increase, maxFuel);
    }

    void UpdateStove(float deltaTime)
    {
        foreach (Stove stove in stoves)
        {
            stove.UpdateBurger(deltaTime);
        }
    }

    void UpdateOrder()
    {
        // The spawn timer only runs while the station has room; with four open orders it is
        // paused.
        if (orderStation.GetOrderCount() < 4) timeToNext -= Time.deltaTime;
        if (!(timeToNext <= 0) || !(orderStation.GetOrderCount() < 4)) return;
        orderStation.CreateOrder();
        Debug.Log("order created");
        // Each spawn lowers the upper bound. With the defaults 30 and 0.5, later waits are drawn
        // from up to 29.5, then up to 29, and so on.
        maxTimeToNext -= maxTimeToNextDecrease;
        timeToNext = UnityEngine.Random.Range(0.1f, maxTimeToNext);
    }

    void UpdateUI()
    {
        scoreText.text = "Score: " + score;
        // Shown as a truncated percentage of maxFuel: fuel 42.7 of 100 shows 42%.
        fuelText.text = "Soul fuel " + (int) ((fuel * 100) / maxFuel) + "%";
    }
    void EndGame(string message)
    {
        gameInProgress = false;
        Debug.Log("playing sound");
        if (!Music.music.gameOver.isPlaying)
        {
            Music.music.gameOverSound();
        }
        // A timeScale of 0 makes deltaTime zero, which freezes cooking, fuel drain and order
        // spawning.
        Time.timeScale = 0;
        gameOverPanel.SetActive(true);
    }

    public void LoadScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
    
    
}
