/*
 * Player helper kept as a static singleton: it pools five smoke effects reused in turn, and each
 * frame casts lines against the enamy and tile layers to set Checkhaveenamy. The static flags
 * checkjump and checkupblock, cleared in Start, gate two routines run from Update. One ends the
 * jump window by clearing PlayerMoving's _alowjump once the body falls. The other moves a block up
 * then down, spawns an item chosen by the block's tag, and restores PlayerMoving's alowblok and
 * killenamy state.
 */
using System.Collections.Generic;
using UnityEngine;

public class Playercheck : MonoBehaviour {

    public GameObject ax;
    public static Playercheck instance;
    public GameObject showsmokejump;
    public GameObject sprite2;
    private Vector2 lastranformsprite1;
    private Vector2 lastranformsprite2;
    List<GameObject> smoke = new List<GameObject>();
    /// <summary>
    /// Index of the next pooled smoke object to reuse.
    /// </summary>
    private int smokeposition;
    public bool Checkhaveenamy;
    public Transform checkenamy;
    public Transform checkenamy1;
    public Transform Checkhavetile;

    public static bool checkjump;
    float timecheckjump;

    public GameObject block;
    public static bool checkupblock;
    public float checktdmin;
    public float checktdmax;
    public float speed;
    void Awake()
    {
        instance = this;
  
    }
    
    public void SeteffctOn()
    {
    }

    public void BackMainTranformOnClicADS()
    {
        sprite2.transform.localPosition = lastranformsprite2;
    }
    void Start () {
        // Saved here so BackMainTranformOnClicADS can put sprite2 back.
        lastranformsprite2 = sprite2.transform.localPosition;
        checkjump = false;
        checkupblock = false;
        smokeposition = 0;
        // GetSmoke cycles through these five copies instead of creating new ones.
        for (int i = 0; i < 5; i++)
        {
            smoke.Add( Instantiate(showsmokejump));
        }
    }
    public void GetSmoke(Transform trf)
    {
        smoke[smokeposition].SetActive(true);
        // Placed 0.4 below trf, with z taken from this object.
        smoke[smokeposition].transform.position = new Vector3(trf.transform.position.x, trf.transform.position.y -0.4f, transform.position.z) ;
        smokeposition++;
        // With five items, index 4 advances to 5 and wraps to 0.
        if (smokeposition == smoke.Count)
        {
            smokeposition = 0;
        }
    }
	void Update () {
        if (checkjump)
        {
            CheckJump();
        }
        if (checkupblock)
        {
            UpBlock();
        }

        // The mask is built from the layer index, so a layer at index n gives 1 << n.
        Checkhaveenamy = Physics2D.Linecast(checkenamy1.transform.position, checkenamy.position, 1 << LayerMask.NameToLayer("enamy"));

        // The tile cast runs only when no enemy was hit, so a hit on either layer sets the flag.
        if (!Checkhaveenamy)
        {
            Checkhaveenamy = Physics2D.Linecast(transform.position, Checkhavetile.position, 1 << LayerMask.NameToLayer("tile"));

            }
            }

    public void CheckJump()
    {
        timecheckjump += Time.deltaTime;
        // Nothing is checked until 0.2 seconds have accumulated, and the timer resets only inside
        // the branches below.
        if (timecheckjump >= 0.2f)
        {
            // Falling faster than 0.5 units per second downward closes the jump window.
            if (PlayerMoving.instance.rb2d.velocity.y < -0.5f)
            {

                checkjump = false;
                PlayerMoving.instance._alowjump = false;
                if(PlayerMoving.instance.rb2d.velocity.y < -1f)
                {
                }
                timecheckjump = 0;
            }
            // Also stops the check when jumping was already disallowed.
            if (!PlayerMoving.instance._alowjump)
            {
                timecheckjump = 0;
                checkjump = false;
                PlayerMoving.instance._alowjump = false;
            }
        }
    }

    public void UpBlock()
    {
        block.transform.Translate(0, speed * Time.deltaTime, 0);
        // Reaching checktdmax makes speed negative, so the block turns downward.
        if (block.transform.position.y >= checktdmax)
        {
            speed = Mathf.Abs(speed);
            speed = -speed;
        }
        if (block.transform.position.y <= checktdmin)
        {
            // Items spawn 0.25 above the block.
            if (block.gameObject.tag == "itemnam")
            {
                ItemManager.Instance.Getitemnam(new Vector3(block.transform.position.x, block.transform.position.y + 0.25f, block.transform.position.z));
            }
            if (block.gameObject.tag == "getneverdie")
            {
                ItemManager.Instance.GetitemNẻverdie(new Vector3(block.transform.position.x, block.transform.position.y + 0.25f, block.transform.position.z));

            }
            block.transform.position = new Vector3(block.transform.position.x, checktdmin, block.transform.position.z);
            PlayerMoving.instance.alowblok = true;
            PlayerMoving.instance.killenamy.SetActive(false);
            speed = Mathf.Abs(speed);
            // The limits are zeroed, so new ones must be set before checkupblock is raised again.
            checktdmin = 0;
            checktdmax = 0;
            checkupblock = false;
        }

    }
}
