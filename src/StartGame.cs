using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public string sahneAdi = "OyunSahnesi"; // Buraya oyunun sahne adını yaz

    /// <summary>
    /// The scene named by sahneAdi must be in the build settings, or LoadScene fails.
    /// </summary>
    public void OyunuBaslat()
    {
        SceneManager.LoadScene(sahneAdi);
    }
}
