/*
 * Moves a 2D player by the raw input axes through its Rigidbody2D, collects coins and journal
 * pieces on trigger contact, and sets the animator from the direction. Counts are loaded from
 * PlayerPrefs in Start and written back every Update, so the coin display and shop read them
 * through the same keys.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Player : MonoBehaviour
{
    private Rigidbody2D rb;
    private Vector2 dir;

    public Animator animator;

    public float speed = 5;
    public int gold;
    public int argent;
    public int journalPieces;

    void Start()
    {
        if (PlayerPrefs.HasKey("gold"))
        {
            gold = PlayerPrefs.GetInt("gold");
        }
        else
        {
            gold = 0;
        }

        if (PlayerPrefs.HasKey("argent"))
        {
            argent = PlayerPrefs.GetInt("argent");
        }
        else
        {
            argent = 0;
        }

        if (PlayerPrefs.HasKey("journalPieces"))
        {
            journalPieces = PlayerPrefs.GetInt("journalPieces");
        }
        else
        {
            journalPieces = 0;
        }

        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {

        
        // Written every frame, so a pickup is stored by the next Update at the latest.
        PlayerPrefs.SetInt("argent", argent);
        PlayerPrefs.SetInt("gold", gold);
        PlayerPrefs.SetInt("journalPieces", journalPieces);

        dir.x = Input.GetAxisRaw("Horizontal");
        dir.y = Input.GetAxisRaw("Vertical");

        // Scaled by the frame's time, so speed 5 moves 5 units a second at any frame rate.
        rb.MovePosition(rb.position + dir * speed * Time.deltaTime);

        SetParam();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "goldCoin")
        {
            gold += 1;
        }
        else if (collision.gameObject.tag == "argentCoin")
        {
            // Two argent coins make one gold: with argent at 1, the next argent coin adds 1 gold
            // and resets argent to 0.
            if (argent >= 1)
            {
                gold += 1;
                argent = 0;
            }
            else
            {
                argent += 1;
            }
        }
        else if (collision.gameObject.tag == "journal")
        {
            journalPieces += 1;
        }

        // Runs for every trigger, so any object entered is hidden, whatever its tag.
        collision.gameObject.SetActive(false);
    }

    /// <summary>
    /// Maps dir to New Int: 0 when still, 1 down, 3 up, 2 sideways, flipping the sprite when moving
    /// left. Vertical is checked first, so a diagonal like (1, -1) gives 1 and leaves flipX
    /// unchanged.
    /// </summary>
    private void SetParam()
    {
        //Stop

        if (dir.x == 0 && dir.y == 0)
        {
            animator.SetInteger("New Int", 0);
        }

        //De face
        if (dir.y < 0)
        {
            animator.SetInteger("New Int", 1);
        }
        else if (dir.y > 0)
        {
            animator.SetInteger("New Int", 3);
        }
        else if (dir.x > 0)
        {
            animator.SetInteger("New Int", 2);
            this.GetComponent<SpriteRenderer>().flipX = false;
        }
        else if (dir.x < 0)
        {
            animator.SetInteger("New Int", 2);
            this.GetComponent<SpriteRenderer>().flipX = true;
        }
    }
}
