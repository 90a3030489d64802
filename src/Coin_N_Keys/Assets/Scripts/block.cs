/*
 * Makes a trigger hitbox that copies the position, rotation and scale of an object deep in the
 * player's hierarchy every frame. It puts down enemies it touches while its collider is on.
 * GetColision switches the collider on, and DelayEnable switches it off again 0.1 s later, so hits
 * only count in that short window. On contact the trigger handler filters by tag. For each enemy
 * kind it disables the enemy's behaviour script and colliders, adds to the Uimanager counter,
 * shows a star effect through ItemManager and, for most kinds, launches the body upward under
 * gravity.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class block : MonoBehaviour
{
    /// <summary>
    /// Object whose world position and rotation are copied each frame; Start overwrites any value
    /// set in the Inspector.
    /// </summary>
    public Transform taget;
    /// <summary>
    /// Object whose local scale is copied, so the hitbox mirrors whenever that object's scale
    /// changes sign.
    /// </summary>
    public Transform tagetscale;
    private BoxCollider2D box;
    /// <summary>
    /// Holds the last block to run Awake; a second block replaces the first.
    /// </summary>
    public static block instance;
    /// <summary>
    /// Gravity scale given to each struck enemy's Rigidbody2D so it falls after being knocked up.
    /// </summary>
    float glavity = 2;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Walks child indices 0, 0, 2, 0 under the player. This throws if PlayerMoving.instance is
        // not set yet or that hierarchy has fewer children, so the player must exist and be awake
        // first.
        taget = PlayerMoving.instance.transform.GetChild(0).GetChild(0).GetChild(2).GetChild(0).transform;
        tagetscale = PlayerMoving.instance.transform.GetChild(0).transform;
        box = GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // World position and rotation are copied, not local values, so the hitbox matches the
        // target wherever the block sits in the hierarchy.
        transform.position = taget.position;
        transform.eulerAngles = taget.eulerAngles;
        transform.localScale = tagetscale.localScale;


    }
    /// <summary>
    /// Passing true turns the collider on and schedules DelayEnable 0.1 s later to turn it off.
    /// Passing false turns it off at once and schedules nothing, though an earlier pending
    /// DelayEnable still runs.
    /// </summary>
    public void GetColision(bool style)
    {
        box.enabled = style;
        if (style)
        {

            Invoke("DelayEnable", 0.1f);
        }
    }
    void DelayEnable()
    {
        box.enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bird")
        {
            Debug.Log("sau");
        }
        // Trigger colliders are ignored unless tagged frog, cactus or chong; solid colliders and
        // those three tags go on to the checks below.
        if (collision.gameObject.GetComponent<Collider2D>().isTrigger && collision.gameObject.tag != "frog" && collision.gameObject.tag != "cactus" && collision.gameObject.tag!="chong")
        {
            
        }
        else
        {
            if (collision.gameObject.tag == "cactus")
            {

            }
            // Bullets, the player and objects tagged sowanimation never count as hits.
            if (collision.gameObject.tag != "bullet" && collision.gameObject.tag != "Player" && collision.gameObject.tag != "sowanimation")
            {

                if (collision.gameObject.tag == "saudo" || collision.gameObject.tag == "snail" || collision.gameObject.tag == "frog" || collision.gameObject.tag == "bird" || collision.gameObject.tag == "crab" || collision.gameObject.tag == "octopus")
                {
                    // The hit sound plays for any of the six enemy tags before the switch, so it
                    // also plays when a case below skips the kill, such as an enemy without a
                    // Rigidbody2D.
                    GetComponent<AudioSource>().Play();
                    if (collision.gameObject.tag != "snail")
                    {
                    }
                    if (Soundmanager.instance != null)
                    {
                    }
                    // Each case disables that enemy's own script so it stops acting and turns off
                    // its colliders so it is not hit again. Most cases then set gravity to glavity
                    // and an upward velocity of 6, so the enemy pops up and falls.
                    switch (collision.gameObject.tag)
                    {
                        case "octopus":
                            // Only octopuses that already have a Rigidbody2D are handled; others
                            // are left untouched.
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<Octopus>().enabled = false;
                                Uimanager.instance.nowenmylength++;



                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }
                            break;
                        case "saudo":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<BugsEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength++;



                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                // Negating the y scale draws the enemy upside down while it falls;
                                // for example, a scale of (1, 1) becomes (1, -1).
                                collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }
                            break;
                        case "snail":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                // The name minus its first character is tested as a substring of
                                // Tutle. For example, xTut gives Tut, which matches, so that
                                // object is skipped, while Snail gives nail, which does not match,
                                // so it is put down.
                                if (!"Tutle".Contains(collision.gameObject.name.Substring(1)))
                                {
                                    collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                                    collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                                    Uimanager.instance.nowenmylength++;



                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                                    // Only the snail case destroys the enemy, 3 seconds after the
                                    // launch; the other cases leave the object in the scene.
                                    Destroy(collision.gameObject, 3f);
                                }
                            }

                            break;
                        case "frog":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<FlogEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength++;



                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<Animator>().SetTrigger("die");
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }
                            break;
                        // The bird tag covers three kinds, and each check disables the matching
                        // script and collider. The counter, the star effect and the launch then
                        // apply once even if none of the three scripts is present.
                        case "bird":
                            if (collision.gameObject.GetComponent<Bird>())
                            {
                                collision.gameObject.GetComponent<Bird>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;

                            }
                            if (collision.gameObject.GetComponent<Dragon>())
                            {
                                collision.gameObject.GetComponent<Dragon>().enabled = false;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;

                            }
                            if (collision.GetComponent<Spider>())
                            {
                                collision.GetComponent<Spider>().enabled = false;
                                collision.GetComponent<CircleCollider2D>().enabled = false;
                            }

                                Uimanager.instance.nowenmylength++;



                            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                            // Unlike the other cases, this one does not require an existing
                            // Rigidbody2D; it adds one and reads it back to set gravity and the
                            // launch velocity.
                            collision.gameObject.AddComponent<Rigidbody2D>();
                            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale =glavity;
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            break;
                        // The crab case needs Crab and Rigidbody2D on the object. It adds nothing
                        // to the counter, shows no star and sets no launch velocity; it only stops
                        // the script, applies gravity and drops the box collider.
                        case "crab":
                           
                            collision.gameObject.GetComponent<Crab>().enabled = false;
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
       
                            
                            break;
                        default:
                            break;
                    }
                }

            }

        }

    }
}
