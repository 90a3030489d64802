/*
 * Runs a boss that throws one spinning projectile leftward and takes damage when the player
 * touches it. A hit bounces the player up, takes 3 off the health slider, disables both colliders
 * and blinks the first child's sprite through repeated 0.1-second Invoke calls until timeCheck
 * reaches 2. It then restores everything if the projectile is still moving. Falling to 1 or below
 * stops the projectile and starts the death and win sequence.
 */
using UnityEngine;
using UnityEngine.UI;

public class BossLevel70 : MonoBehaviour
{
    public GameObject bullet;
    public bool moveBullet = false;
    private Rigidbody2D rb;
    public Vector2 point;
    public Slider sliderHp;

    public BoxCollider2D childCollider;
    float timeCheck;
    public bool addFoce = true;
    // Use this for initialization
    void Start()
    {
        rb = bullet.GetComponent<Rigidbody2D>();
        // Saved spawn position; Shoot moves the projectile back here on every call.
        point = bullet.transform.position;
    }

    void FixedUpdate()
    {
        if (moveBullet)
        {
            // Velocity is set again on every physics step, so collisions cannot change the
            // projectile's speed or direction.
            rb.velocity = new Vector2(-4, 0);
            bullet.transform.Rotate(0, 0, 10);

        }
    }

    public void Shoot()
    {

        bullet.SetActive(true);
        moveBullet = true;
        bullet.transform.position = point;
    }


    #region  xu ly va cham
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Player") && addFoce == true)
        {
                DelayAddForeAgain(coll.gameObject);
        }
    }



    void DelayAddForeAgainThis()
    {
        DelayAddForeAgain(gameObject);
    }
    /// <summary>
    /// The first call applies the hit, and later self-invoked calls only advance the blink timer.
    /// At 0.1 per call, the blink ends after about 20 calls, roughly 2 seconds.
    /// </summary>
    public void DelayAddForeAgain(GameObject coll)
    {
        if (addFoce)
        {
            Debug.Log("cc");
            addFoce = false;
            coll.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 500));
            childCollider.enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            OnAttack();


        }
        timeCheck += 0.1f;
        if (timeCheck < 2)
        {
            gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = !gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled;
            Invoke("DelayAddForeAgainThis", 0.1f);
        }
        else
        {
            // After death moveBullet is false, so the colliders stay off and addFoce stays false,
            // which blocks further hits.
            if (moveBullet)
            {
                Debug.Log("cczzzzlll");
                gameObject.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().enabled = true;
                timeCheck = 0;
                addFoce = true;
                childCollider.enabled = true;
                GetComponent<BoxCollider2D>().enabled = true;
            }


        }

    }

    void OnAttack()
    {

        sliderHp.value = sliderHp.value - 3;
        ItemManager.Instance.ShowStarMove(gameObject.transform.position, 50, 0);
        ItemManager.Instance.ShowCointMove(gameObject.transform.position);

        // A health value of exactly 1 left after a hit also counts as defeat.
        if (sliderHp.value <= 1)
        {
            ItemManager.Instance.ShowStarMove(gameObject.transform.position, 2000, 0);
            ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(transform.position));
            bullet.SetActive(false);
            moveBullet = false;
            GetComponent<Animator>().SetTrigger("die");
            PlayerMoving.instance.StartCoroutine(PlayerMoving.instance.Win());
        }
    }




    #endregion



}
