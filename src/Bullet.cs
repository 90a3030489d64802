/*
 * Drives a fired projectile and resolves what it hits. While the ismoving flag is set, FixedUpdate
 * pushes the body sideways at a fixed speed and leaves vertical motion to physics.
 * OnCollisionEnter2D handles solid contacts: it bounces the bullet and knocks out tagged enemies.
 * OnTriggerEnter2D handles trigger contacts: it also stops the bullet and swaps its visuals to an
 * impact state. Both handlers pass the hit object to checkboss, which damages bosses and, on a
 * boss's death, ends play and gives the player a win target. HideBullet deactivates the object and
 * undoes the impact changes so it can be shown again in flight.
 */
using UnityEngine;
using System;
public class Bullet : MonoBehaviour
{
    public enum Stylemoving { left, right }
    /// <summary>
    /// Cached in Start and used by FixedUpdate and checkboss; the other handlers look the component
    /// up again with GetComponent.
    /// </summary>
    Rigidbody2D rb2d;
    public float speed;
    public Stylemoving Style;
    /// <summary>
    /// Set true in Start and HideBullet, and set false only when OnTriggerEnter2D registers an
    /// impact. While it is false, FixedUpdate holds the body still.
    /// </summary>
    bool ismoving;
    /// <summary>
    /// Gravity scale given to knocked-out enemies, so they fall twice as fast as a body at the
    /// default scale of 1.
    /// </summary>
    float glavity = 2;
    /// <summary>
    /// Unity calls Start only once per component, so the rb2d cache and the shot sound happen on
    /// the first activation only, not when the object is activated again after HideBullet.
    /// </summary>
    void Start()
    {
        rb2d = gameObject.GetComponent<Rigidbody2D>();
        ismoving = true;
        if (Soundmanager.instance != null)
        {
            Soundmanager.instance.shot.Play();
        }
    }
    void FixedUpdate()
    {
        if (ismoving)
        {
            switch (Style)
            {
                case Stylemoving.left:
                    // Only the x component is rewritten each physics step, so gravity and the
                    // upward kicks from the collision handlers still shape the arc. For example,
                    // speed 8 with Style left and a current y of -3 gives a velocity of (-8, -3).
                    rb2d.velocity = new Vector2(-speed, rb2d.velocity.y);
                    break;
                case Stylemoving.right:
                    rb2d.velocity = new Vector2(speed, rb2d.velocity.y);
                    break;
                default:
                    break;
            }

        }
        else
        {
            // After an impact the body is pinned in place every step, overriding gravity, until
            // HideBullet sets ismoving again.
            rb2d.velocity = Vector2.zero;
        }
    }
    /// <summary>
    /// Reverses the motion flag, Animator, collider and gravity changes made on impact, restoring a
    /// gravity scale of 1. Because Start does not run again, this reset is what lets a reactivated
    /// bullet fly.
    /// </summary>
    public void HideBullet()
    {
        gameObject.SetActive(false);
        ismoving = true;
        GetComponent<Animator>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<Rigidbody2D>().gravityScale = 1f;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        // Every solid contact, whatever was hit, sets the bullet's vertical speed to 4 and keeps
        // its horizontal speed, which makes it hop along the ground.
        GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 4);
        // Each enemy case follows the same knockout pattern: disable its behaviour script, add one
        // to Uimanager.instance.nowenmylength, show a star effect with value 100, raise its
        // gravity to glavity, turn off its colliders and launch it at (0, 6) so it arcs up and
        // falls through everything.
        switch (collision.gameObject.tag)
        {
            case "crab":
                // The knockout runs only when the enemy has a Rigidbody2D, because the gravity and
                // velocity steps need one; otherwise the bullet just bounces.
                if (collision.gameObject.GetComponent<Rigidbody2D>())
                {
                    collision.gameObject.GetComponent<Crab>().enabled = false;
                    Uimanager.instance.nowenmylength += 1;
                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                }
                break;
            case "saudo":
                if (collision.gameObject.GetComponent<Rigidbody2D>())
                {

                    collision.gameObject.GetComponent<BugsEnamy>().enabled = false;
                    Uimanager.instance.nowenmylength++;
                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                    // Turns the enemy upside down by negating its y scale; with its colliders off
                    // it cannot be hit and flipped back.
                    collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                }
                break;

            case "snail":
                if (collision.gameObject.GetComponent<Rigidbody2D>())
                {
                    collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                    collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                    Uimanager.instance.nowenmylength += 1;
                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                }
                break;
            // This case has no Rigidbody2D guard, so every frog-tagged object must carry
            // FlogEnamy, a Rigidbody2D and both collider types.
            case "frog":
                collision.gameObject.GetComponent<FlogEnamy>().enabled = false;
                Uimanager.instance.nowenmylength += 1;
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                break;
            // A bird-tagged object may carry a Bird with a circle collider, a Dragon with a box
            // collider, or both; each one present is disabled along with its collider. The counter
            // and the star effect run either way.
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
                Uimanager.instance.nowenmylength++;
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                // Adds a Rigidbody2D so the gravity and launch below have a body to act on.
                collision.gameObject.AddComponent<Rigidbody2D>();
                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                break;
            // Fish are disabled and lose their box collider, but they are not counted, not given
            // gravity and not launched.
            case "fish":
                collision.gameObject.GetComponent<Fish>().enabled = false;
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                break;
            default:break;

        }
        // Runs after the enemy cases for every solid contact, so a boss hit through a non-trigger
        // collider is handled here. OnTriggerEnter2D covers trigger colliders the same way.
        checkboss(collision.gameObject);
    }
    /// <summary>
    /// Applies boss damage for three tags. Each branch requires PlayerMoving.isplay, and a killing
    /// blow clears that flag, so later hits on a dead boss do nothing. The parameter is the hit
    /// GameObject.
    /// </summary>
    void checkboss(GameObject collision)
    {
        if (collision.gameObject.tag == "bostbohung" && PlayerMoving.isplay)
        {
            // A boss hit kicks the bullet upward at 10, which replaces the bounce of 4 that
            // OnCollisionEnter2D set just before.
            rb2d.velocity = new Vector2(rb2d.velocity.x, 10);
            collision.gameObject.GetComponent<BostBohung>().head--;
            collision.gameObject.GetComponent<BostBohung>().GetValueSlider(1);
            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
            // head counts the remaining hits, and death comes only when it drops below zero. A
            // boss starting with head 2 therefore dies on the third hit: 2 to 1, 1 to 0, then 0 to
            // -1.
            if (collision.gameObject.GetComponent<BostBohung>().head < 0)
            {
                collision.gameObject.GetComponent<Animator>().SetBool("die", true);
                // On the kill, the UI gets 2000 and 100 and the player is moved with
                // MuvingPlayer(4). The boss is flipped upside down, stripped of its colliders and
                // given a slow upward drift of 1.
                Uimanager.instance.UpDateData(2000, 100);
                PlayerMoving.instance.MuvingPlayer(4);
                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                collision.gameObject.transform.localScale = new Vector3(1, -1, 1);
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
                if (Soundmanager.instance != null)
                {
                    Soundmanager.instance.flag_down.Play();
                }
                // Needs an active object named Map1 with a child named pointwin. That child's box
                // collider is switched on and it becomes the player's win target.
                PlayerMoving.instance.targetwin = GameObject.Find("Map1").transform.FindChild("pointwin");
                PlayerMoving.instance.targetwin.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                // With isplay cleared and iswin set, Camerafolow eases toward targetwin instead of
                // holding the fixed boss view.
                PlayerMoving.isplay = false;
                PlayerMoving.instance.iswin = true;
                PlayerMoving.instance.rb2d.velocity = Vector2.zero;
            }
        }
        // This boss takes damage only while its isactack flag is true; other hits are ignored
        // here, though the bullet still bounces.
        if (collision.gameObject.tag == "boss2" && PlayerMoving.isplay && collision.gameObject.GetComponent<Bost2>().isactack)
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, 10);
            collision.gameObject.GetComponent<Bost2>().head--;
            collision.gameObject.GetComponent<Bost2>().GetValueSlider(1);
            // Each hit gives a smaller star value of 50 plus a coin effect. The kill adds a star
            // value of 2000 and starts Get100Coint at the bullet's position. That coroutine is
            // started on ItemManager, so it keeps running after the bullet is hidden.
            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50);
            ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
            if (collision.gameObject.GetComponent<Bost2>().head < 0)
            {
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 2000);
                ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(transform.position));
                PlayerMoving.instance.MuvingPlayer(4);
                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                collision.gameObject.GetComponent<Bost2>().OnDie();
                collision.gameObject.GetComponent<Bost2>().movingstyle = Bost2.Stylemoving.die;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
                if (Soundmanager.instance != null)
                {
                    Soundmanager.instance.flag_down.Play();
                }
                PlayerMoving.instance.targetwin = GameObject.Find("Map1").transform.FindChild("pointwin");
                PlayerMoving.instance.targetwin.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                PlayerMoving.isplay = false;
                PlayerMoving.instance.MuvingPlayer(4);
                PlayerMoving.instance.iswin = true;
                PlayerMoving.instance.rb2d.velocity = Vector2.zero;
            }
        }
        // The level-70 boss takes no damage here; the hit object is only passed to its
        // DelayAddForeAgain.
        if (collision.gameObject.tag == "bosst70" && PlayerMoving.isplay)
        {
            collision.GetComponent<BossLevel70>().DelayAddForeAgain(collision.gameObject);
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {

        // checkboss runs first, so a trigger-collider boss is damaged even if the bullet stops
        // below.
        checkboss(collision.gameObject);
        // A fish met as a trigger is destroyed at once and the bullet switches to its impact look.
        // ismoving stays true, though, so the bullet keeps sliding sideways.
        if (collision.gameObject.tag == "fish")
        {
            GetComponent<Animator>().enabled = true;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(0).gameObject.SetActive(false);
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            Destroy(collision.gameObject);
        }
        // An impact happens for any object whose first Collider2D is solid, plus the trigger-based
        // tags frog, cactus and chong. GetComponent returns the first Collider2D on the object,
        // which need not be the one that entered.
        if (!collision.gameObject.GetComponent<Collider2D>().isTrigger || collision.gameObject.tag == "frog" || collision.gameObject.tag == "cactus"||collision.gameObject.tag=="chong")
        {
            if (collision.gameObject.tag == "cactus")
            {
                Destroy(collision.gameObject, 0.1f);
            }
            // Other bullets, the player and objects tagged sowanimation pass through without
            // stopping the bullet.
            if (collision.gameObject.tag != "bullet" && collision.gameObject.tag != "Player" && collision.gameObject.tag != "sowanimation")
            {
                // From here, FixedUpdate zeroes the velocity every step, the collider and gravity
                // are off, and child 1 replaces child 0 with the Animator running.
                ismoving = false;
                GetComponent<Animator>().enabled = true;
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(0).gameObject.SetActive(false);
                GetComponent<CircleCollider2D>().enabled = false;
                GetComponent<Rigidbody2D>().gravityScale = 0;
                // All listed enemy tags except snail are destroyed 3 seconds later, which leaves
                // time for the fall set below. The kill sound plays for every listed tag,
                // including snails the name check spares.
                if (collision.gameObject.tag == "saudo" || collision.gameObject.tag == "snail" || collision.gameObject.tag == "frog" || collision.gameObject.tag == "bird" || collision.gameObject.tag == "crab" || collision.gameObject.tag == "octopus")
                {
                    if (collision.gameObject.tag != "snail")
                    {
                        Destroy(collision.gameObject, 3);
                    }
                    if (Soundmanager.instance != null)
                    {
                        Soundmanager.instance.killed_by_bullet.Play();
                    }
                    switch (collision.gameObject.tag)
                    {
                        case "octopus":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<Octopus>().enabled = false;
                                Uimanager.instance.nowenmylength++;
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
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
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            }
                            break;

                        case "snail":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                // Substring(1) drops the first character of the name, and the
                                // snail is spared when the rest appears inside "Tutle". For
                                // example, "xTutle" gives "Tutle" and is spared, while "Snail"
                                // gives "nail" and is killed.
                                if (!"Tutle".Contains(collision.gameObject.name.Substring(1)))
                                {
                                    collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                                    collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                                    Uimanager.instance.nowenmylength += 1;
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                                    Destroy(collision.gameObject, 3);
                                }

                                
                            }
                            break;
                        case "frog":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<FlogEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength += 1;
                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                // Unlike the solid-contact path, this frog path checks for a
                                // Rigidbody2D and also fires the Animator's die trigger.
                                collision.gameObject.GetComponent<Animator>().SetTrigger("die");
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            }
                            break;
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
                            // The Spider lookup runs on the collider, which searches the same
                            // GameObject.
                            if (collision.GetComponent<Spider>())
                            {
                                collision.GetComponent<Spider>().enabled = false;
                                collision.GetComponent<CircleCollider2D>().enabled = false;
                            }
                            Uimanager.instance.nowenmylength++;
                            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100);
                            collision.gameObject.AddComponent<Rigidbody2D>();
                            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            break;
                        // The crab is neither counted, starred nor launched; it only loses Crab
                        // and its box collider and gets more gravity before the 3-second Destroy
                        // removes it.
                        case "crab":
                            collision.gameObject.GetComponent<Crab>().enabled = false;

                            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                            collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                            break;
                        default:break;

                    }

                }

            }
        }
    }
}
