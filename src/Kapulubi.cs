/*
 * Handles an E-key talk while the Player is inside this trigger. The first talk shows one line and
 * adds a flower through Kazandin, later talks show another line, and leaving closes the hint and
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kapulubi : MonoBehaviour
{
    public GameObject eTusYazisi;     // Sabit E yazısı
    public GameObject diyalogPanel;   // Diyalog paneli
    public Text diyalogMetni;         // Panel içindeki diyalog yazısı
    public Kazandin kazandinScript;   // Çiçek verince sayacı artırmak için

    private bool oyuncuYakin = false;
    private bool cicekVerildi = false;

    void Update()
    {
        // None of the four references is null-checked, so each must be assigned.
        if (oyuncuYakin && Input.GetKeyDown(KeyCode.E))
        {
            diyalogPanel.SetActive(true);

            // cicekVerildi makes this character count toward the flowers only once, however often
            // the player talks.
            if (!cicekVerildi)
            {
                diyalogMetni.text = "Ben o çiçeğe gettim gettim.";
                kazandinScript.CicekEkle();
                cicekVerildi = true;
            }
            else
            {
                diyalogMetni.text = "Yavaş lan gaç tane alıyon!.";
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            oyuncuYakin = true;
            eTusYazisi.SetActive(true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            oyuncuYakin = false;
            eTusYazisi.SetActive(false);
            diyalogPanel.SetActive(false);
        }
    }
}
