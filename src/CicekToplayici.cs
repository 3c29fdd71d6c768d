/*
 * Lets the object pick up a flower it is touching. Entering a trigger tagged Cicek remembers that
 * flower and shows the E hint. Pressing E reports it to Kazandin, destroys it and shows a message,
 * and leaving the trigger hides both again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CicekToplayici : MonoBehaviour
{
    private GameObject aktifCicek;

    public Kazandin kazandinScript;

    public GameObject eTusYazisi;
    public GameObject diyalogPanel;
    public Text diyalogMetni;

    void Update()
    {
        // Only the last flower entered is held, so pressing E with none in range does nothing.
        if (aktifCicek != null && Input.GetKeyDown(KeyCode.E))
        {
            kazandinScript.CicekEkle();
            Destroy(aktifCicek);
            // Cleared at once so another E press cannot count the destroyed flower again.
            aktifCicek = null;

            if (eTusYazisi != null)
            {
                eTusYazisi.SetActive(false);
            }

            if (diyalogPanel != null && diyalogMetni != null)
            {
                diyalogPanel.SetActive(true);
                diyalogMetni.text = "Bir çiçek daha topladın!";
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Cicek"))
        {
            aktifCicek = other.gameObject;

            if (eTusYazisi != null)
            {
                eTusYazisi.SetActive(true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Cicek") && other.gameObject == aktifCicek)
        {
            aktifCicek = null;

            if (eTusYazisi != null)
            {
                eTusYazisi.SetActive(false);
            }

            if (diyalogPanel != null)
            {
                diyalogPanel.SetActive(false);
            }
        }
    }
}
