/*
 * Each trigger entry by a PlayerHitbox collider costs one can, and at zero or below the object
 * logs a message and destroys itself.
 */
using UnityEngine;

public class Dusman : MonoBehaviour
{
    public int can = 3; // 3 kez vurulunca ölür

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("PlayerHitbox"))
        {
            can--;
            Debug.Log("NPC'ye vuruldu! Kalan can: " + can);

            if (can <= 0)
            {
                Ol();
            }
        }
    }

    void Ol()
    {
        Debug.Log("NPC öldü.");
        Destroy(gameObject);
    }
}
