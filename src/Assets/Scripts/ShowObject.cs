/*
 * Acts as an activation zone: a trigger box on this object switches on enemies, blocks, hazards
 * and moving platforms as they come inside it, so their scripts and physics stay idle until then.
 * Start registers the static instance and runs a timed coroutine that resets and then reshapes the
 * collider. OnTriggerEnter2D reacts by tag, enabling the matching behaviour, Animator and
 * Rigidbody2D on each entering collider. Objects whose tags are not listed are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowObject : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it refers to the last ShowObject that started and is null before any
    /// has.
    /// </summary>
    public static ShowObject instance;
	void Start () {
        instance = this;
        StartCoroutine(ShowBoxCollider2D());
    }

    public IEnumerator ShowBoxCollider2D()
    {
        yield return new WaitForSeconds(1);
        // Switching the collider off and back on drops its current contacts, so objects already
        // overlapping the zone are reported to OnTriggerEnter2D again once it is re-enabled.
        GetComponent<BoxCollider2D>().enabled = false;
        yield return new WaitForSeconds(1);
        GetComponent<BoxCollider2D>().enabled = true;
        // The first, wide box spans local x from 1.57 - 8.5 = -6.93 to 1.57 + 8.5 = 10.07,
        // catching objects on both sides for half a second.
        GetComponent<BoxCollider2D>().offset = new Vector2(1.57f, -1.5f);
        GetComponent<BoxCollider2D>().size = new Vector2(17, 10);
        yield return new WaitForSeconds(0.5f);
        // The box then shrinks to 8.89 wide at offset 5.65, spanning about 1.2 to 10.1, so its
        // right edge stays near where it was and only the left part is dropped.
        GetComponent<BoxCollider2D>().offset = new Vector2(5.65f, -1.5f);
        GetComponent<BoxCollider2D>().size = new Vector2(8.89f, 10);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            case "saudo":
                // A Rigidbody2D is added only if absent, so enemies placed without physics come
                // under it once they enter, and freezing rotation keeps them from tipping over.
                collision.GetComponent<BugsEnamy>().enabled = true;
                if(collision.gameObject.GetComponent<Rigidbody2D>() == null)
                {
                    collision.gameObject.AddComponent<Rigidbody2D>();
                }
                collision.GetComponent<Rigidbody2D>().freezeRotation = true;
                break;
            case "snail":
                collision.GetComponent<SnailEnamy>().enabled = true;
                collision.GetComponent<Animator>().enabled = true;
                if (collision.gameObject.GetComponent<Rigidbody2D>() == null)
                {
                    collision.gameObject.AddComponent<Rigidbody2D>();
                }
                // Snails get a stronger gravity of 2, while the frog and crab keep whatever scale
                // their body already has.
                collision.GetComponent<Rigidbody2D>().gravityScale = 2;
                collision.GetComponent<Rigidbody2D>().freezeRotation = true;
                break;
            case "frog":
                collision.GetComponent<FlogEnamy>().enabled = true;
                collision.GetComponent<Animator>().enabled = true;
                if (collision.gameObject.GetComponent<Rigidbody2D>() == null)
                {
                    collision.gameObject.AddComponent<Rigidbody2D>();
                }
                collision.GetComponent<Rigidbody2D>().freezeRotation = true;
                break;
            case "fish":
                // Fish only has its script enabled and gets no Rigidbody2D from here.
                collision.GetComponent<Fish>().enabled = true;
                break;
            case "crab":
                collision.GetComponent<Crab>().enabled = true;
                if (collision.gameObject.GetComponent<Rigidbody2D>() == null)
                {
                    collision.gameObject.AddComponent<Rigidbody2D>();
                }
                collision.GetComponent<Rigidbody2D>().freezeRotation = true;
                break;
            case "octopus":
                collision.GetComponent<Octopus>().enabled = true;
                if (collision.gameObject.GetComponent<Rigidbody2D>() == null)
                {
                    collision.gameObject.AddComponent<Rigidbody2D>();
                }
                collision.GetComponent<Rigidbody2D>().freezeRotation = true;
                // A gravity scale of 0.4 makes the octopus fall more slowly than a body at the
                // default scale of 1.
                collision.GetComponent<Rigidbody2D>().gravityScale = 0.4f;

                break;
            case "bird":
                collision.GetComponent<Animator>().enabled = true;
                // Birds may carry a Dragon or a Bird script; each one present is enabled, and Bird
                // also has its isdie flag cleared.
                if (collision.gameObject.GetComponent<Dragon>())
                {
                    collision.gameObject.GetComponent<Dragon>().enabled = true;
                }
                if (collision.gameObject.GetComponent<Bird>())
                {
                    collision.gameObject.GetComponent<Bird>().enabled = true;
                    collision.gameObject.GetComponent<Bird>().isdie = false;
                }
                break;
            default:
                break;
        }

        if(collision.gameObject.tag == "coin" || collision.gameObject.tag == "itemblock" )
        {
            // Component.name returns the GameObject's name, so objects named itemblocktanghinh are
            // excluded; for others with an ItemBlock, the Animator is turned off only when
            // haveitem is false, leaving blocks that still hold an item animating.
            if(collision.gameObject.GetComponent<Animator>().name != "itemblocktanghinh" && collision.GetComponent<ItemBlock>())
            {
                if (collision.GetComponent<ItemBlock>().haveitem)
                {
                }
                else
                {
                    collision.GetComponent<Animator>().enabled = false;
                }
            }
            else
            {
            }
        }


        // A second pass by tag wakes hazards and platforms; its tags differ from the enemy switch
        // above, so an object matches at most one of the two.
        switch (collision.gameObject.tag)
        {
            case "cactus":
                // The Cactus script sits on the parent object, while the Animator being enabled is
                // on the collider's own object.
                collision.gameObject.transform.parent.gameObject.GetComponent<Cactus>().enabled = true;
                collision.gameObject.GetComponent<Animator>().enabled = true;
                break;
            case "ptatformledown":
                if (collision.gameObject.GetComponent<ScrollbarObject>())
                {
                    collision.gameObject.GetComponent<ScrollbarObject>().enabled = true;
                }
                break;
            case "ptatformledownup":
                if(collision.gameObject.GetComponent<Updown>())
                {
                    collision.gameObject.GetComponent<Updown>().enabled = true;
                }
                break;
            case "ptatformleftright":              
                    collision.gameObject.GetComponent<ScrollbarObject>().enabled = true;              
                break;
            case "chong":
                if (collision.gameObject.GetComponent<CastleFireball>())
                {
                    collision.gameObject.GetComponent<CastleFireball>().enabled = true;
                    // ShowPatical runs right after enabling, each time the object enters the zone.
                    collision.gameObject.GetComponent<CastleFireball>().ShowPatical();
                }

                break;
            case "cannon":
                if (collision.gameObject.GetComponent<Cannon>())
                {
                    collision.gameObject.GetComponent<Cannon>().enabled = true;
                }

                break;
            default:
                break;

        }


    }


    private void OnTriggerExit2D(Collider2D collision)
    {
        switch (collision.gameObject.tag)
        {
            default:
                break;
        }
    }
}
