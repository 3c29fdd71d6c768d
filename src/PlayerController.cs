/*
 * Drives the player. FixedUpdate sets horizontal velocity from the Horizontal axis and flips the
 * sprite, while Update handles jump and attack input. Collisions reset jumps on platforms or
 * reload the scene on water. ActivateHitbox and DeactivateHitbox toggle the attack collider, which
 * starts inactive.
 */
using UnityEngine;
using UnityEngine.SceneManagement; // Sahne değiştirmek için EKLENDİ

public class PlayerController : MonoBehaviour
{
    private Rigidbody2D rb;
    
    [Header("Hareket Ayarları")]
    public float speed = 5f;
    public float jumpForce = 10f;
    public int maxJump = 2;
    private float horizontal;
    private bool facingRight = true;
    private Vector3 scale;
    private int jumpCount = 0;

    [Header("Bileşenler")]
    public Animator playerAnimator;
    public GameObject attackHitbox;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if (playerAnimator == null) playerAnimator = GetComponent<Animator>();
        if (attackHitbox != null) attackHitbox.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.W))
        {
            // jumpCount counts jumps since the last platform contact, so with maxJump at 2 one
            // jump and one double jump are allowed before landing.
            if (jumpCount < maxJump)
            {
                // Vertical speed is zeroed first so each impulse gives the same lift whether the
                // player is falling or rising.
                rb.linearVelocity = new Vector2(rb.linearVelocity.x, 0);
                rb.AddForce(new Vector2(0f, jumpForce), ForceMode2D.Impulse);

                if (jumpCount == 0) playerAnimator.SetBool("Jump", true);
                else if (jumpCount == 1) playerAnimator.SetTrigger("DoubleJump");

                jumpCount++;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            playerAnimator.SetTrigger("Attack");
        }
    }

    void FixedUpdate()
    {
        // On a keyboard, GetAxisRaw gives -1, 0 or 1, so horizontal speed snaps straight to 5 or
        // zero with no easing.
        horizontal = Input.GetAxisRaw("Horizontal");
        rb.linearVelocity = new Vector2(horizontal * speed, rb.linearVelocity.y);
        playerAnimator.SetFloat("Speed", Mathf.Abs(horizontal));

        if (horizontal > 0 && !facingRight) Flip();
        else if (horizontal < 0 && facingRight) Flip();
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Platformlara değince zıplama sayacını sıfırla
        if (collision.gameObject.CompareTag("Platform"))
        {
            // Any contact with a Platform-tagged object resets jumps, including contact from the
            // side.
            jumpCount = 0;
            playerAnimator.SetBool("Jump", false);
        }

        // Suya düşünce aktif sahneyi baştan başlat
        if (collision.gameObject.CompareTag("Water"))
        {
            // Reloading by the active scene's name restarts this level from its initial state.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    void Flip()
    {
        facingRight = !facingRight;
        scale = transform.localScale;
        scale.x *= -1;
        transform.localScale = scale;
    }

    public void ActivateHitbox() { if (attackHitbox != null) attackHitbox.SetActive(true); }
    public void DeactivateHitbox() { if (attackHitbox != null) attackHitbox.SetActive(false); }
}
