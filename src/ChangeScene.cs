/*
 * Button handlers that replace the whole game with another scene by name, or quit the application;
 * each name must match a scene in the build settings.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    public void startGame()
    {
        SceneManager.LoadScene("Game Instructions");
    }

    public void LoadGame()
    {
        SceneManager.LoadScene("Game 1");
    }

    public void gameCredits()
    {
        SceneManager.LoadScene("Credits");
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("Start Screen");
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
