using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the app's scenes.
/// </summary>
public class GameManager : MonoBehaviour
{
    public string shopScene = "Shop";

    public void LoadShop()
    {
        SceneManager.LoadScene(shopScene);
    }
}
