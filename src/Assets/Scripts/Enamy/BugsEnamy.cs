/*
 * Die stops this script, halts any Rigidbody2D and frees it from gravity, turns off both
 * colliders, and destroys the object after half a second.
 */
using UnityEngine;

public class BugsEnamy : MonoBehaviour
{
    public void Die()
    {
        enabled = false;
        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        if (rb2d != null)
        {
            rb2d.velocity = Vector2.zero;
            rb2d.gravityScale = 0;
        }
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = false;
        Destroy(gameObject, 0.5f);
    }
}
