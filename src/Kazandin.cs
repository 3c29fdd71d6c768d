/*
 * Tracks flowers collected and lives, shows both as text and declares the win. Other scripts call
 * CicekEkle and CanEksilt. Reaching toplamGerekliCicek flowers wins at once, and pressing E inside
 * a trigger tagged Finsih also wins if enough have been gathered. Once the game is won, kazandiMi
 * blocks any further counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class Kazandin : MonoBehaviour
{
    public GameObject kazanmaPanel;
    public GameObject eTusYazisi;

    public int toplamGerekliCicek = 3;
    private int cicekSayisi = 0;

    public int canSayisi = 3;
    public Text canMiktar; // Oyuncunun canını gösteren sayı

    private bool finishAlaniIcineGirdi = false;
    private bool kazandiMi = false;

    public Text cicekMiktar; // Toplanan çiçek sayısını gösteren sayı

    void Start()
    {
        // Fills both texts with the starting values before any change happens.
        GuncelleUI();
    }

    void Update()
    {
        if (finishAlaniIcineGirdi && Input.GetKeyDown(KeyCode.E))
        {
            if (cicekSayisi >= toplamGerekliCicek)
            {
                Kazan();
            }
            else
            {
                Debug.Log("Henüz yeterli çiçek yok!");
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Finsih"))
        {
            finishAlaniIcineGirdi = true;

            if (eTusYazisi != null)
            {
                eTusYazisi.SetActive(true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Finsih"))
        {
            finishAlaniIcineGirdi = false;

            if (eTusYazisi != null)
            {
                eTusYazisi.SetActive(false);
            }
        }
    }

    public void CicekEkle()
    {
        if (kazandiMi) return;

        cicekSayisi++;
        Debug.Log("Çiçek sayısı: " + cicekSayisi);
        GuncelleUI(); // UI'yi güncelle

        // With the default of 3, the third call wins, and later calls return early at kazandiMi.
        if (cicekSayisi >= toplamGerekliCicek)
        {
            Kazan();
        }
    }

    public void CanEksilt(int miktar)
    {
        if (kazandiMi) return;

        // Lives may drop below zero, and reaching zero only logs a message here.
        canSayisi -= miktar;
        Debug.Log("Can eksildi. Kalan: " + canSayisi);

        if (canSayisi <= 0)
        {
            Debug.Log("Oyun bitti. Tüm canlar gitti.");
        }

        GuncelleUI(); // UI'yi güncelle
    }

    void Kazan()
    {
        // This guard makes the win run once, even though both Update and CicekEkle can call it.
        if (kazandiMi) return;

        kazandiMi = true;
        Debug.Log("Tebrikler! Oyunu kazandın.");

        if (eTusYazisi != null)
        {
            eTusYazisi.SetActive(false);
        }

        if (kazanmaPanel != null)
        {
            kazanmaPanel.SetActive(true);
            // Time stops only when a win panel is assigned; MainMenu.StartGame sets timeScale back
            // to 1.
            Time.timeScale = 0f; // Oyunu durdur
        }
    }

    // Çiçek ve can miktarlarını her değiştiğinde UI'yi yenileyen fonksiyon
    void GuncelleUI()
    {
        if (cicekMiktar != null)
        {
            cicekMiktar.text = cicekSayisi.ToString();
        }

        if (canMiktar != null)
        {
            canMiktar.text = canSayisi.ToString();
        }
    }
}
