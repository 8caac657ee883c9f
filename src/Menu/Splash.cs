/*
 * Adds up elapsed time and loads the menu scene once more than 2.4 seconds have passed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Menu
{
    public class Splash : MonoBehaviour
    {
        private float time;

        void Update()
        {
            time += Time.deltaTime;
            if (time > 2.4)
            {
                SceneManager.LoadScene("Scenes/Menu", LoadSceneMode.Single);
            }
        }
    }
}
