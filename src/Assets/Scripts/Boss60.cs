/*
 * Drives a boss, held in enamyBosst, back and forth between pointLeft and pointRight along a
 * dipping path, pausing two seconds at each end, and handles the player stomping it. The sign of
 * localScale.x links the movement states: arriving at an end sets it, and ChangeDirection reads it
 * to pick the next state. A player collision bounces the player up, takes 30 from sliderHp, and
 * starts a blink loop that re-invokes itself every 0.1 s with colliders off until timeCheck
 * reaches 2, then restores them. At 1 health or less it plays its death, pays rewards and starts
 * the player's Win coroutine.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boss60 : MonoBehaviour
{
    public enum StateMove { left, right, idie };
    public Transform pointLeft;
    public Transform pointRight;
    public Transform pointDown;
    public GameObject enamyBosst;
    /// <summary>
    /// The boss starts idle, but Start calls ChangeDirection at once, so it is already moving on
    /// the first frame.
    /// </summary>
    public StateMove state = StateMove.idie;

    public float speedHorizontal;
    public float speedVertical;
    Vector2 posX;
    Vector2 postY;
    public BoxCollider2D childCollider;
    public Slider sliderHp;
    public bool addFoce = true;
    float timeCheck;
    bool isdie;
    void Start()
    {
        ChangeDirection();
        isdie = false;
    }

    void Update()
    {
        if (!isdie)
        {

            switch (state)
            {
                case StateMove.left:
                    {
                        // The vertical sign depends on which side of pointDown the boss is on.
                        // Moving left, it goes down while x is at or right of pointDown and up
                        // once past it, so the path dips toward pointDown.
                        speedVertical = enamyBosst.transform.position.x >= pointDown.position.x ? -Mathf.Abs(speedVertical) : Mathf.Abs(speedVertical);
                        enamyBosst.transform.Translate(0, speedVertical * Time.deltaTime, 0);
                        enamyBosst.transform.position = Vector2.MoveTowards(enamyBosst.transform.position, new Vector2(pointLeft.position.x, enamyBosst.transform.position.y), speedHorizontal * Time.deltaTime);
                        if (enamyBosst.transform.position.x == pointLeft.position.x)
                        {
                            state = StateMove.idie;
                            enamyBosst.transform.localScale = new Vector3(-1, 1, 1);
                            // The scale of -1 set just above makes ChangeDirection choose right
                            // when it runs two seconds later.
                            Invoke("ChangeDirection", 2);
                        }
                        break;
                    }
                case StateMove.right:
                    {
                        enamyBosst.transform.position = Vector2.MoveTowards(enamyBosst.transform.position, new Vector2(pointRight.position.x, enamyBosst.transform.position.y), speedHorizontal * Time.deltaTime);
                        speedVertical = enamyBosst.transform.position.x <= pointDown.position.x ? -Mathf.Abs(speedVertical) : Mathf.Abs(speedVertical);
                        enamyBosst.transform.Translate(0, speedVertical * Time.deltaTime, 0);
                        if (enamyBosst.transform.position.x == pointRight.position.x)
                        {
                            state = StateMove.idie;
                            enamyBosst.transform.localScale = new Vector3(1, 1, 1);
                            Invoke("ChangeDirection", 2);
                        }
                        break;
                    }
                case StateMove.idie:
                    {
                        break;
                    }
            }
            // This runs every live frame in every state and keeps the vertical drift between y 1.5
            // and 5.77.
            enamyBosst.transform.position = new Vector2(enamyBosst.transform.position.x, Mathf.Clamp(enamyBosst.transform.position.y, 1.5f, 5.77f));
        }
    }

    void ChangeDirection()
    {
        if (enamyBosst.transform.localScale.x == -1)
        {
            state = StateMove.right;

        }
        else
        {
            state = StateMove.left;
        }
    }

    #region  xu ly va cham
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Player") && addFoce == true && !isdie)
        {
            DelayAddForeAgain(coll.gameObject);
        }
    }





    /// <summary>
    /// Invoke can only call a method by name with no arguments, so this wrapper re-enters the blink
    /// loop. addFoce is false by then, so the force branch is skipped and the passed object is not
    /// pushed.
    /// </summary>
    void DelayAddForeAgainThis()
    {
        DelayAddForeAgain(gameObject);
    }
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
        // Each pass adds 0.1 and the passes are 0.1 s apart, so the blinking and the disabled
        // colliders last about two seconds.
        timeCheck += 0.1f;
        if (timeCheck < 2)
        {
            Debug.Log("cczzzz");
            gameObject.GetComponent<SpriteRenderer>().enabled = !gameObject.GetComponent<SpriteRenderer>().enabled;
            Invoke("DelayAddForeAgainThis", 0.1f);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = true;
            timeCheck = 0;
            addFoce = true;
            childCollider.enabled = true;
            GetComponent<BoxCollider2D>().enabled = true;

        }

    }

    void OnAttack()
    {

        sliderHp.value = sliderHp.value - 30;
        ItemManager.Instance.ShowStarMove(gameObject.transform.position, 50, 0);
        ItemManager.Instance.ShowCointMove(gameObject.transform.position);

        // Death also sets isdie, which stops Update and blocks any further collision handling, and
        // the added Rigidbody2D lets the body fall.
        if (sliderHp.value <= 1)
        {
            ItemManager.Instance.ShowStarMove(gameObject.transform.position, 2000, 0);
            ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(transform.position));
            GetComponent<Animator>().SetTrigger("die");
            gameObject.AddComponent<Rigidbody2D>();
            isdie = true;
            PlayerMoving.instance.StartCoroutine(PlayerMoving.instance.Win());
        }
    }




    #endregion
}
