/*
 * Button handlers that load the game or menu scene, replacing the current one, or quit the
 * application.
 */
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Menu
{
    public class Menu : MonoBehaviour
    {
        /// <summary>
        /// UsedImplicitly marks methods called from outside code, such as UI button events, so they
        /// are not flagged as unused.
        /// </summary>
        [UsedImplicitly]
        public void StartGame()
        {
            Debug.Log("Clicked play");
            SceneManager.LoadScene("Scenes/GameScene", LoadSceneMode.Single);
        }

        [UsedImplicitly]
        public void ShowMenu()
        {
            Debug.Log("Clicked play");
            SceneManager.LoadScene("Scenes/Menu", LoadSceneMode.Single);
        }
        [UsedImplicitly]
        public void Exit()
        {
            Debug.Log("Clicked quit");
            Application.Quit();
        }
    }
}
