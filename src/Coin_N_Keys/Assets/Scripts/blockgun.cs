/*
 * Moves a thrown projectile. Each frame it slides its parent along the parent's local x axis and
 * spins itself, until it strays more than 7 units from the player or strikes something. DesTroi
 * ends the flight: it stops movement, switches on gravity, flings the body with a random force at
 * a random offset and schedules the parent's removal. The trigger handler breaks the projectile on
 * hedgehogs tagged chong and on the same six enemy tags that block handles, applying to each enemy
 * the same steps as block.
 */
using UnityEngine;

public class blockgun : MonoBehaviour
{
    /// <summary>
    /// Object that is actually translated and later destroyed; the projectile spins inside it, so
    /// translation and rotation stay independent.
    /// </summary>
    private GameObject parent;
    /// <summary>
    /// Parent's travel in units per second along its own x axis; a negative value sends it the
    /// other way.
    /// </summary>
    public float speedmove;
    /// <summary>
    /// Spin rate in degrees per second around z.
    /// </summary>
    public float speedmoveRotay;
    /// <summary>
    /// True while flying; DesTroi clears it, which stops Update's movement and range check.
    /// </summary>
    public bool ismove;
    /// <summary>
    /// Player transform used as the centre of the 7-unit range.
    /// </summary>
    Transform tagetcheckdie;
    float glavity = 2;
    // Start is called before the first frame update
    float focere = 100;
    /// <summary>
    /// Largest offset per axis, in units, of the point where that force is applied; an off-centre
    /// point also adds spin.
    /// </summary>
    float focereposition = 5f;
    void Start()
    {
        GetData();
    }
    /// <summary>
    /// Being public, this can rearm a projectile: it sets ismove and re-reads the parent and
    /// player, but it does not undo DesTroi's gravity or collider changes. It throws if the object
    /// has no parent or PlayerMoving.instance is not set.
    /// </summary>
    public void GetData()
    {
      
        ismove = true;
        parent = transform.parent.gameObject;
        tagetcheckdie = PlayerMoving.instance.transform;
    }
    // Update is called once per frame
    void Update()
    {

     

        if (ismove)
        {
            
            // Translate uses the parent's local space by default, so the flight follows the
            // parent's rotation. For example, speedmove 10 at 60 frames per second moves about
            // 0.17 units per frame.
            parent.transform.Translate(speedmove * Time.deltaTime, 0, 0);
            transform.Rotate(0, 0, speedmoveRotay * Time.deltaTime);
            // Distance is measured from this spinning child, not from the parent.
            if (Vector2.Distance(tagetcheckdie.position, transform.position) > 7)
            {
                DesTroi();
            }
            
        }
      
    }
    public void DesTroi()
    {
        ismove = false;
        // Destroying the parent after 2 seconds also removes this child with it.
        Destroy(parent.gameObject, 2);
        GetComponent<Rigidbody2D>().gravityScale = 1;
        // Force is applied at a point up to 5 units off centre on each axis, so it both pushes and
        // spins the body. For example, a force of (40, 250) at an offset of (3, -2) sends it up
        // and right while twisting it.
        GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(Random.Range(-focere, focere), Random.Range(-focere, focere + 300)), new Vector2(transform.position.x + Random.Range(-focereposition, focereposition), transform.position.y + Random.Range(-focereposition, focereposition)));
        // With the collider off, no further triggers fire, so a broken projectile hits nothing
        // else.
        GetComponent<BoxCollider2D>().enabled = false;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {

        // A hedgehog tagged chong breaks the projectile without being harmed. Chong passes the
        // filter below but is not one of the six enemy tags, so nothing else happens to it.
        if (collision.gameObject.GetComponent<Collider2D>().gameObject.tag == "chong" && collision.gameObject.GetComponent<Hedgehog>())
        {
            DesTroi();
            GetComponent<AudioSource>().Play();
        }

        // Same filter as block: trigger colliders are ignored unless tagged frog, cactus or chong.
        if (collision.gameObject.GetComponent<Collider2D>().isTrigger && collision.gameObject.tag != "frog" && collision.gameObject.tag != "cactus" && collision.gameObject.tag != "chong")
        {

        }
        else
        {
            if (collision.gameObject.tag == "cactus")
            {

            }
            if (collision.gameObject.tag != "bullet" && collision.gameObject.tag != "Player" && collision.gameObject.tag != "sowanimation")
            {

                if (collision.gameObject.tag == "saudo" || collision.gameObject.tag == "snail" || collision.gameObject.tag == "frog" || collision.gameObject.tag == "bird" || collision.gameObject.tag == "crab" || collision.gameObject.tag == "octopus")
                {
                    // The projectile breaks on the first enemy it hits, before that enemy's case
                    // runs, so DesTroi and the sound run even when a case below skips the kill.
                    DesTroi();
                    GetComponent<AudioSource>().Play();

                    if (collision.gameObject.tag != "snail")
                    {
                    }
                    if (Soundmanager.instance != null)
                    {

                    }

                    // Most cases match block: disable the enemy script and colliders, raise
                    // Uimanager.instance.nowenmylength, show the star effect and launch the body
                    // with gravity glavity and upward velocity 6.
                    switch (collision.gameObject.tag)
                    {
                        case "octopus":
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
                            // Enemies without a Rigidbody2D are skipped here, as in the octopus,
                            // snail and frog cases.
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                collision.gameObject.GetComponent<BugsEnamy>().enabled = false;
                                Uimanager.instance.nowenmylength++;



                                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                                collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                // Flipping the y scale draws the bug upside down while it falls.
                                collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);

                            }
                            break;
                        case "snail":
                            if (collision.gameObject.GetComponent<Rigidbody2D>())
                            {
                                // Objects whose name after the first character appears within
                                // Tutle are skipped, as in block.
                                if (!"Tutle".Contains(collision.gameObject.name.Substring(1)))
                                {
                                    collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                                    collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                                    Uimanager.instance.nowenmylength++;



                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale =glavity;
                                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                                    // Only snails are destroyed, 3 seconds later.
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
                            // Birds, dragons and spiders get a new Rigidbody2D so they can fall;
                            // the counter and star apply even if none of the three scripts is
                            // present.
                            collision.gameObject.AddComponent<Rigidbody2D>();
                            collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                            break;
                        // Crabs are only stopped and given gravity; there is no counter increase,
                        // no star and no launch velocity.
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
