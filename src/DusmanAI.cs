/*
 * Moves this object straight toward the object tagged Player at speed units per second and mirrors
 * its sprite to face it.
 */
using UnityEngine;

public class DusmanAI : MonoBehaviour
{
    public float speed = 2f;
    private Transform player;
    private Animator animator;
    private bool facingRight = true;

    void Start()
    {
        // An object tagged Player must exist when Start runs, since its transform is read straight
        // from the lookup.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        if (player == null) return;

        transform.position = Vector2.MoveTowards(transform.position, player.position, speed * Time.deltaTime);

        // Equal x on both sides leaves the facing unchanged.
        if ((player.position.x > transform.position.x && !facingRight) ||
            (player.position.x < transform.position.x && facingRight))
        {
            Flip();
        }

        animator.SetFloat("Speed", 1);
    }

    void Flip()
    {
        facingRight = !facingRight;
        Vector3 scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }
}
