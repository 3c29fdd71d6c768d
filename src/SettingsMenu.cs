using UnityEngine;
using UnityEngine.SceneManagement; // Sahne yönetimi için eklendi

public class SettingsMenu : MonoBehaviour
{
    public GameObject settingsPanel;
    private bool isOpen = false;

    void Update()
    {
        // ESC tuşuna basarak ayarları aç/kapa
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // isOpen tracks the panel; closing it any other way than CloseSettings would leave the
            // two out of sync.
            isOpen = !isOpen;
            settingsPanel.SetActive(isOpen);

            // Ayarlar açıkken zamanı durdur
            Time.timeScale = isOpen ? 0 : 1;
        }
    }

    public void ReturnToMainMenu()
    {
        // Giriş sahnesine dön
        SceneManager.LoadScene("GirisScene");
    }

    public void CloseSettings()
    {
        settingsPanel.SetActive(false);
        isOpen = false;
        Time.timeScale = 1; // Zamanı tekrar başlat
    }
}
