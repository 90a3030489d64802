/*
 * Runs a 2D platformer player: arrow keys and public calls such as Jump, MuvingPlayer,
 * X2SpeedMuving and OpenBost set movement flags, FixedUpdate turns those flags into Rigidbody2D
 * velocity and forces, and Update refreshes ray checks for water, ceiling and ground. Landing is
 * detected in the collision callbacks, which set _alowjump; Jump clears it, so a new jump needs a
 * landing in between. The trigger and collision callbacks switch on tags to collect pickups, bump
 * or break blocks, stomp or be hurt by enemies, enter water, the bonus area or the goal. The
 * static isplay flag gates input and movement and is cleared by death, goal, boss defeat and the
 * grow coroutine. Size changes, pipe travel, death and revival run as coroutines that freeze
 * physics and restore it at their end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// Awake overwrites the static instance, so the most recently awakened PlayerMoving is the one
/// other scripts reach through PlayerMoving.instance.
/// </summary>
public class PlayerMoving : MonoBehaviour
{

    /// <summary>
    /// Horizontal movement state that FixedUpdate reads every physics step; emtynull zeroes
    /// horizontal velocity but keeps the vertical one.
    /// </summary>
    public enum Stylemuving
    {
        left,
        right,
        emtynull
    }
    
    /// <summary>
    /// killenamyefct is spawned where a stomped enemy was and destroyed after 2 seconds;
    /// checkfalling is shown while the fall is faster than 1.5 units per second, but only when
    /// onmovingbost is true.
    /// </summary>
    public GameObject killenamyefct,checkfalling;
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start, so other scripts can use it from their
    /// own Start.
    /// </summary>
    public static PlayerMoving instance;
    public GameObject bullet;
    public Rigidbody2D rb2d;
    public Animation animationn;
    /// <summary>
    /// Static gate for FixedUpdate movement, Update input, Jump and MuvingPlayer; Start never sets
    /// it, so whatever value it held before the scene loaded is kept.
    /// </summary>
    public static bool isplay;
    /// <summary>
    /// Horizontal speed in units per second. Water sets it to 1 or 3, Delayx2 to 3.5 and leaving
    /// the bonus area to 4; ExitMuving compares it exactly with 5.5f.
    /// </summary>
    public float _speed=5f;
    /// <summary>
    /// Gravity scale written back to the body after coroutines zero it, and also given to enemies
    /// knocked out of the level.
    /// </summary>
    public float glavity;
    private Stylemuving Stylemuve;

    private Vector3 scalle = new Vector3(0.7f,0.7f,0.7f);
	/// <summary>
	/// _isjump keeps the held-jump force on in FixedUpdate; _alowjump means the player is grounded
	/// and Jump may start a new jump.
	/// </summary>
	public bool _isjump,_alowjump;
	/// <summary>
	/// Upward velocity that Jump sets at the moment a jump starts.
	/// </summary>
	public float _jump;
    public bool mariobig;
    /// <summary>
    /// While true, Update walks the player toward targetwin at 2 units per second and MuvingPlayer
    /// ignores all requests.
    /// </summary>
    public bool iswin;
	public Transform targetwin;
	public GameObject killenamy;
    /// <summary>
    /// Static, so it survives a scene reload: OnDie sets it when the player dies at or past the
    /// "SavePosition" object's x, and Start then spawns the player there.
    /// </summary>
    public static bool continued;
    /// <summary>
    /// Seconds since the last swim stroke; Jump only allows a stroke after more than 0.2 seconds
    /// and then resets it.
    /// </summary>
    private float delaywater;
    private Color corolchange = new Color();
    public bool Onwater;
    /// <summary>
    /// Cycles from 0 to just over 0.2 seconds and drives the red/white flash in NeverDie.
    /// </summary>
    private float timedelay;
    /// <summary>
    /// First child SpriteRenderer of the normal sprite, taken in Start; NeverDie tints it.
    /// </summary>
    private SpriteRenderer spiternotdie;
    /// <summary>
    /// DelayOPnen is a panel found under the UI in Start that DeLayGotoBost fades; maps and bost
    /// are switched between the main level and the bonus area.
    /// </summary>
    public GameObject DelayOPnen,maps,bost,folow;

    public Animator amin3D,amingun,aminbt,aminred;
    /// <summary>
    /// spiterrotay is the sprite root whose localScale.x of 1 or -1 holds facing; Start points it
    /// at spiternomol and hides spiterred.
    /// </summary>
    private GameObject spiterrotay,spiternomol,spiterred;

    /// <summary>
    /// Shot cooldown: cleared when a shot fires, set again by delaybuleet 0.2 seconds later.
    /// </summary>
    private bool buleer = true;
    private bool checjump;
    public GameObject bat;

    /// <summary>
    /// Ceiling check; when it hits, timedelayjump is set to 1, which is past the 0.25 limit, so
    /// FixedUpdate ends the held jump on its next step.
    /// </summary>
    private bool hithead;
    /// <summary>
    /// False during pipe travel and after death, which keeps FixedUpdate from toggling
    /// checkfalling.
    /// </summary>
    private bool onmovingbost;
    /// <summary>
    /// How long the current jump has been held; values of 0.25 or more end the boost, so writing
    /// 0.3 or 1 forces it off.
    /// </summary>
    private float timedelayjump;
    private Vector2 positiongotobost;
    /// <summary>
    /// While true, Delayx2 re-schedules itself every 0.7 seconds instead of restoring normal speed.
    /// </summary>
    private bool holl;
    private bool OngoBost;
    /// <summary>
    /// True only while the player stands in a "treedowitem" trigger with timeScale at exactly 1;
    /// OpenBost does nothing otherwise.
    /// </summary>
    private bool alowopenbost;
    /// <summary>
    /// Flipped by each OpenBost call: true means this trip goes into the bonus area, false means it
    /// comes back out.
    /// </summary>
    private bool Onbost;
    /// <summary>
    /// Break effects spawned by UpBlockItem; Bom1 is used while Onbost is true, Bom otherwise.
    /// </summary>
    public GameObject Bom, Bom1;
    /// <summary>
    /// Shown during death and during the shrink; PlayOnWhachADS reads whether it is active to
    /// choose the revive position.
    /// </summary>
    public GameObject showstardie;
    /// <summary>
    /// Set by OnDie and cleared by PlayOnWhachADS; while set, Jump returns at once and the ground
    /// check stops updating.
    /// </summary>
    private bool isdie;

    private void Awake()
    {
        PlayerMoving.instance = this;
    }

    private void Start()
    {
        
		// Spawns the bat prefab only when no block.instance exists yet, so only one is created.
		if(block.instance == null){
			Instantiate(bat);
		}
        rb2d = GetComponent<Rigidbody2D>();
        // Respawn at the checkpoint object after a death past it; GameObject.Find throws if the
        // scene has no "SavePosition".
        if (continued)
            transform.position = GameObject.Find("SavePosition").gameObject.transform.position;
        onmovingbost = true;
        Onwater = false;
        // Each FindChild call needs the named child to exist, or the chain throws a
        // NullReferenceException.
        DelayOPnen = Uimanager.instance.gameObject.transform.FindChild("Panelplaying").transform.FindChild("Panel_openbost").gameObject;
        corolchange = Color.white;
        mariobig = false;
        spiternomol = transform.FindChild("Spriteplayer").gameObject;
        spiterred = transform.FindChild("Spriteplayer1").gameObject;
        // Facing and size changes always act on this root; spiterred stays hidden.
        spiterrotay = spiternomol;
        spiternotdie = spiterrotay.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        spiterred.SetActive(false);
        _isjump = false;
        Stylemuve = Stylemuving.emtynull;
        _alowjump = true;
        alowopenbost = false;
        OngoBost = false;
        Onbost = false;
        iswin = false;
        // Reapplies the powered-up state stored in ItemManager, so it carries over from before the
        // scene loaded.
        GetModemushRoomred(ItemManager.Instance.isbigmushroomfile);
	}


    /// <summary>
    /// Records whether the red power mode is on. When it is, it asks the UI for button mode 2. The
    /// gun object is only ever switched on here, when ItemManager.isloack is set, and never off.
    /// </summary>
    public void GetModemushRoomred(bool isred)
    {
        if(isred)
            Uimanager.instance.SetAxButont(2);
        // The conditional yields isred unchanged.
        ItemManager.Instance.isbigmushroomfile = isred ? true : false;
        if(ItemManager.isloack)
            amingun.gameObject.SetActive(ItemManager.isloack);
    }

    /// <summary>
    /// Horizontal velocity is rewritten every physics step, so only Stylemuve decides sideways
    /// motion; the vertical component is kept for gravity and jumps.
    /// </summary>
    private void FixedUpdate()
    {
        if (isplay)
        {
            switch (Stylemuve)
            {
                case Stylemuving.left:
                    rb2d.velocity = new Vector2(-_speed, rb2d.velocity.y);
                    break;
                case Stylemuving.right:
                    rb2d.velocity = new Vector2(_speed, rb2d.velocity.y);
                    break;
                case Stylemuving.emtynull:
                    rb2d.velocity = new Vector2(0, rb2d.velocity.y);
                    break;
            }
        }
        //jump
        if (!Onwater)
        {
            if (_isjump)
            {
                timedelayjump += Time.deltaTime;
                // Time.deltaTime inside FixedUpdate returns the fixed step, so the 0.25 limit is
                // counted in physics time.
                rb2d.AddForce(new Vector2(0f, 25f));

                if (timedelayjump >= 0.25f)
                {
                    _isjump = false;
                    timedelayjump = 0;
                }
            }
            else
                timedelayjump = 0;
        }
        // Airborne shaping, skipped once grounded. Falling faster than 1.5 adds -8 force for a
        // quicker drop and shows checkfalling. A slow fall between 0 and -1.5 adds +12 force,
        // which slows the descent near the top of the arc. While rising, only checkfalling is
        // hidden.
        if (rb2d.velocity.y != 0 && !_alowjump)
        {
            if (rb2d.velocity.y < -1.5f)
            {
                rb2d.AddForce(new Vector2(0, -8));
                if(onmovingbost)
                checkfalling.SetActive(true);
            }
            else
            {
                if (rb2d.velocity.y < 0)
                {
                    rb2d.AddForce(new Vector2(0, 12));
                }
                if(onmovingbost)
                checkfalling.SetActive(false);
            }
        }
    }

    private void Update()
    {
        // The cast to int truncates, so the animator sees 1 at normal speed and 0 when paused, and
        // also 0 at the 0.8 that DelayAniBig uses.
        Uimanager.instance.GetComponent<Animator>().SetInteger("times",(int)Time.timeScale);
        if (isplay)
        {
            InPutEditer();
            if (ItemManager.Instance.neverdie)
                NeverDie(true);
            // Underwater speed: a 0.4-long ray up from 0.5 above the centre drops speed to 1 when
            // something is overhead, otherwise 3. A second ray below the feet also forces 1 when
            // it hits and then turns the swim animation off.
            if (Onwater)
            {
                delaywater += Time.deltaTime;


                Vector2 direction = transform.TransformDirection(Vector2.up*0.1f);
                RaycastHit2D hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y + 0.5f), direction, 0.4f);
                Debug.DrawRay(new Vector2(transform.position.x, transform.position.y + 0.5f), direction, Color.red);
                _speed = hit.collider != null ? 1 : 3;

                direction = transform.TransformDirection(Vector2.down*0.1f);
                hit = Physics2D.Raycast(new Vector2(transform.position.x, transform.position.y - 0.7f), direction, -0.05f);
                Debug.DrawRay(new Vector2(transform.position.x, transform.position.y - 0.7f), direction, Color.red);
                _speed = hit.collider != null ? 1 : _speed;

                amin3D.SetBool("swim", hit.collider != null ? false : true);
            }


            // Bitmask with only the "title" layer set; NameToLayer returns -1 if that layer is
            // missing.
            hithead = Physics2D.Linecast(transform.position, new Vector2(transform.position.x, transform.position.y + 0.35f), 1 << LayerMask.NameToLayer("title"));
            if (hithead)
                timedelayjump = 1;

            // Keeps the player no more than 6.5 units left of the camera. With the camera at x =
            // 10 the player cannot go below 3.5. The upper bound is the player's own x + 5, so it
            // never limits movement to the right. Skipped while isloack.
            if(!ItemManager.isloack)
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, Camerafolow.instance.transform.position.x - 6.5f, transform.position.x + 5f), transform.position.y, transform.position.z);
        }
        // Goal walk: runs independently of isplay, which the goal and boss-defeat paths have
        // already cleared.
        if (iswin)
        {
            amin3D.SetBool("run",true);
            transform.position = Vector3.MoveTowards(transform.position, targetwin.position, 2f*Time.deltaTime);
        }
        // Frozen after death, so the landing code keeps the value OnDie wrote.
        if (!isdie)
        {
            checjump = Physics2D.Linecast(new Vector2(transform.position.x - 0.17f, transform.position.y - 0.5f), new Vector2(transform.position.x + 0.17f, transform.position.y - 0.5f), 1 << LayerMask.NameToLayer("title"));
        }
    }

    /// <summary>
    /// Stomp handler for the two boss tags, called from OnTriggerEnter2D. Each hit bounces the
    /// player up at 10, takes one from head and updates the boss slider. A boss with head 2 is
    /// defeated on the third hit, when head reaches -1. Defeat turns off the boss colliders, points
    /// targetwin at "pointwin" under "Map1", clears isplay and sets iswin, so Update then walks the
    /// player to the goal.
    /// </summary>
    private void CheckKillBostcld(Collider2D collider)
    {
        if (collider.gameObject.tag == "bostbohung")
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, 10);
            collider.gameObject.GetComponent<BostBohung>().head--;
            collider.gameObject.GetComponent<BostBohung>().GetValueSlider(1f);
            ItemManager.Instance.ShowStarMove(collider.gameObject.transform.position, 50, 0);
            ItemManager.Instance.ShowCointMove(collider.gameObject.transform.position);
            // The isplay test stops a second overlap after the defeat from running the defeat
            // again.
            if (collider.gameObject.GetComponent<BostBohung>().head < 0 && isplay)
            {
                collider.gameObject.GetComponent<Animator>().SetBool("die",true);
                // Flipped upside down with its colliders off, the boss drops away slowly at the
                // set velocity of 1.
                collider.gameObject.GetComponent<BostBohung>().clap = false;
                ItemManager.Instance.ShowStarMove(collider.gameObject.transform.position, 2000, 0);
                ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(transform.position));
                MuvingPlayer(4);
                collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collider.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                collider.gameObject.transform.localScale = new Vector3(1, -1, 1);
                collider.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
                if (Soundmanager.instance != null)
                    Soundmanager.instance.flag_down.Play();
                // Throws if there is no "Map1" object or it has no "pointwin" child.
                targetwin = GameObject.Find("Map1").transform.FindChild("pointwin");
                targetwin.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                isplay = false;
                // isplay is already false at this point, so this MuvingPlayer call returns without
                // changes; the facing was set by the call above.
                MuvingPlayer(4);
                iswin = true;
                rb2d.velocity = Vector2.zero;
            }
        }

        // This boss only takes damage while its isactack flag is set; the other states are handled
        // as contact damage in OnCollisionEnter2D.
        if (collider.gameObject.tag == "boss2" && isplay && collider.gameObject.GetComponent<Bost2>().isactack)
        {
            rb2d.velocity = new Vector2(rb2d.velocity.x, 10);
            collider.gameObject.GetComponent<Bost2>().head--;
            collider.gameObject.GetComponent<Bost2>().GetValueSlider(1f);
            ItemManager.Instance.ShowStarMove(collider.gameObject.transform.position, 50, 0);
            ItemManager.Instance.ShowCointMove(collider.gameObject.transform.position);
            if (collider.gameObject.GetComponent<Bost2>().head < 0)
            {
                ItemManager.Instance.ShowStarMove(collider.gameObject.transform.position, 2000, 0);
                ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(transform.position));
                MuvingPlayer(4);
                collider.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                collider.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                collider.gameObject.GetComponent<Bost2>().OnDie();
                collider.gameObject.GetComponent<Bost2>().movingstyle = Bost2.Stylemoving.die;
                collider.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1);
                if (Soundmanager.instance != null)
                    Soundmanager.instance.flag_down.Play();
                targetwin = GameObject.Find("Map1").transform.FindChild("pointwin");
                targetwin.gameObject.GetComponent<BoxCollider2D>().enabled = true;
                isplay = false;
                MuvingPlayer(4);
                iswin = true;
                rb2d.velocity = Vector2.zero;
            }
        }
    }

    /// <summary>
    /// Called every Update while invincible. Red for the first 0.1 seconds of each cycle, then
    /// white until timedelay passes 0.2 and restarts. Passing false leaves the sprite white.
    /// </summary>
    public void NeverDie(bool nvdie)
    {
        if (nvdie)
        {
            timedelay += Time.deltaTime;
            if (timedelay < 0.1f)
            {
                corolchange = Color.red;
            }
            else
            {
                corolchange = Color.white;
            }
            if (timedelay > 0.2f)
                timedelay = 0;
        }
        else
            corolchange = Color.white;
        spiternotdie.color = corolchange;
    }

    /// <summary>
    /// Keyboard control: when both arrows are held, left wins. Releasing either arrow stops
    /// movement, even if the other is still held.
    /// </summary>
    private void InPutEditer()
    {
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            MuvingPlayer(3);
            IsRun(true);
        }
        else if (Input.GetKey(KeyCode.RightArrow))
        {
            MuvingPlayer(4);
            IsRun(true);
        }
        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            IsRun(false);
            ExitMuving();
        }
    }

    /// <summary>
    /// A single entry point for both directions: each allowed call flips Onbost, and only the trip
    /// in records the start position.
    /// </summary>
    public void OpenBost()
    {
        if (alowopenbost)
        {
            if (Soundmanager.instance != null)
                Soundmanager.instance.pipe_enter.Play();
            DelayOPnen.SetActive(true);
            Onbost = !Onbost;
            if (Onbost)
                positiongotobost = transform.position;
            StartCoroutine(DeLayGotoBost());
        }
    }

    /// <summary>
    /// Pipe travel. The player sinks 25 × 0.04 = 1.0 unit over about 0.5 seconds. The panel then
    /// fades in over 20 steps of 0.05 alpha and the level is swapped at the midpoint, while the
    /// screen is mostly covered. The panel then fades out. On the way out the player rises 1.0 unit
    /// from below the exit. Gravity, the child "Player" object and onmovingbost are restored only
    /// at the end, so the player is inert until the coroutine finishes.
    /// </summary>
    private IEnumerator DeLayGotoBost()
    {
        onmovingbost = false;
        GetComponent<BoxCollider2D>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = false;
        // Zero gravity so the scripted sinking is not pulled off course by physics.
        GetComponent<Rigidbody2D>().gravityScale = 0;
        transform.FindChild("Player").gameObject.SetActive(false);
        for (var i = 0; i < 25; i++)
        {
            amin3D.SetBool("nam",true);
            yield return new WaitForSeconds(0.02f);
            transform.Translate(0, -0.04f, 0);
        }
        amin3D.gameObject.SetActive(false);
        Color cl = new Color();
        cl.r = 0;
        cl.g = 0;
        cl.b = 0;
        cl.a = 0;
        for (var i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.025f);
            // At i == 10 the alpha has risen 11 times to 0.55, which is when the swap below runs.
            cl.a += 0.05f;
            DelayOPnen.GetComponent<Image>().color = cl;
            if (i == 10)
            {
                if (Onbost)
                {
                    if (Soundmanager.instance != null)
                    {
                        // Takes the scene name from its third character on as the level number;
                        // int.Parse throws a FormatException if that part is not an integer.
                        var level = int.Parse(Application.loadedLevelName.Substring(2));
                        if (level == 8 || level == 15 || level == 19 || level == 26)
                            Soundmanager.instance.SetSoundBạkgroud("water_bonus");
                        else
                        Soundmanager.instance.SetSoundBạkgroud("underground_bonus");
                    }
                    Water.instance.EnableMesh(false);
                    maps.SetActive(false);
                    bost.SetActive(true);
                    Camerafolow.instance.inbosst = true;
                    // Fixed spawn point inside the bonus area. Gravity stays at 0 until the
                    // coroutine's last steps restore glavity.
                    transform.position = new Vector3(-5.53f, 6.52f, 0);
                    alowopenbost = false;
                    rb2d.gravityScale = 0;
                    rb2d.velocity = Vector2.zero;
                    GetComponent<BoxCollider2D>().enabled = true;
                    GetComponent<CircleCollider2D>().enabled = true;
                }
                else
                {
                    Water.instance.EnableMesh(true);
                    Camerafolow.instance.Loadbbg();
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.SetSoundBạkgroud("backgrod");
                    maps.SetActive(true);
                    bost.SetActive(false);
                    Camerafolow.instance.inbosst = false;
                    // Exit point minus 1 unit, so the later rise of 50 × 0.02 = 1.0 unit ends
                    // exactly at "Ourtbost".
                    transform.position = GameObject.Find("Ourtbost").transform.position;
                    transform.Translate(0, -1f, 0);
                    Onwater = false;
                    _speed = 4;
                    Camerafolow.instance.FolowOnBost = false;
                }
            }
        }
        // Fade out, bringing the alpha from its peak of about 1.0 back to about 0.
        for (var i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.025f);
            cl.a -= 0.05f;
            DelayOPnen.GetComponent<Image>().color = cl;
        }
        // Both branches below start ShowBoxCollider2D; only the way out also lifts the player and
        // turns the colliders back on here.
        amin3D.gameObject.SetActive(true);
        if (!Onbost)
        {
            Camerafolow.instance.OuretBost();
            for (var i = 0; i < 50; i++)
            {
                yield return new WaitForSeconds(0.01f);
                transform.Translate(0, 0.02f, 0);
            }
            rb2d.velocity = Vector2.zero;
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<CircleCollider2D>().enabled = true;
            ShowObject.instance.StartCoroutine(ShowObject.instance.ShowBoxCollider2D());
        }
        else
            ShowObject.instance.StartCoroutine(ShowObject.instance.ShowBoxCollider2D());
        // Short pause before control is handed back: gravity restored, panel hidden and UI
        // animator set to "play".
        yield return new WaitForSeconds(0.3f);
        transform.FindChild("Player").gameObject.SetActive(true);
        amin3D.SetBool("nam", false);
        rb2d.gravityScale = glavity;
        DelayOPnen.SetActive(false);
        onmovingbost = true;
        Uimanager.instance.GetComponent<Animator>().SetTrigger("play");
    }

    /// <summary>
    /// Stops sideways motion and the run animation. The "dd" value of 1 is set only when _speed
    /// equals 5.5f exactly, and MuvingPlayer resets it to 0.
    /// </summary>
    public void ExitMuving()
    {
        amin3D.SetBool("run",false);
        if(_speed == 5.5f)
            amin3D.SetInteger("dd",1);
        Stylemuve = Stylemuving.emtynull;
        rb2d.velocity = new Vector2(0, rb2d.velocity.y);
    }
	
	/// <summary>
	/// Ends the 0.2-second shot cooldown; in isloack mode it also shows the gun's first child again
	/// and turns the block collision off.
	/// </summary>
	private IEnumerator delaybuleet(){
		yield return new WaitForSeconds(0.2f);
		if(ItemManager.isloack){
			amingun.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			block.instance.GetColision(false);
		}
		
		buleer = true;
	}
	
    /// <summary>
    /// true fires or attacks, false schedules a return to normal speed. With the powered-up file
    /// flag and no cooldown, isloack mode shoots through GetBlock; otherwise a Bullet is spawned
    /// 0.33 ahead and 0.378 up, moving the way the sprite faces. Without the flag, isloack mode
    /// plays an attack and turns block collision on 0.25 seconds later through DelayFight.
    /// </summary>
    public void X2SpeedMuving(bool x2speed)
    {
        if (x2speed)
        {
			
            if (ItemManager.Instance.isbigmushroomfile)
            {
                if (buleer)
                {
					
					if(ItemManager.isloack){
						buleer = false;
                        amingun.SetTrigger("actack");
                        amin3D.SetTrigger("gun");
						amingun.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                        amingun.GetComponent<GetBlock>().GetShot(spiterrotay.transform.localScale.x);
						StartCoroutine(delaybuleet());
					}
					else{
						buleer = false;
						amin3D.SetTrigger("gun");
						amin3D.speed = 1f;
						// Only a scale of exactly 1 counts as facing right; MuvingPlayer writes
						// only 1 or -1.
						bool facingright = spiterrotay.transform.localScale.x == 1f;
						Vector2 shotposition = new Vector2(transform.position.x + (facingright ? 0.33f : -0.33f),transform.position.y + 0.378f);
						GameObject b = Instantiate(bullet, shotposition, Quaternion.identity);
						b.GetComponent<Bullet>().Style = facingright ? Bullet.Stylemoving.right : Bullet.Stylemoving.left;

						StartCoroutine(delaybuleet());
					}

                   
                }
            }
            else
            {
                // This branch skips the buleer check, yet still starts delaybuleet, which sets
                // buleer back to true.
                if(ItemManager.isloack){

                    amingun.SetTrigger("actack");
                    amin3D.SetTrigger("gun");
                    Invoke("DelayFight",0.25f);
					StartCoroutine(delaybuleet());
                }
            }
            // Double animation speed while attacking; Delayx2 sets it back to 1.
            if (!ItemManager.isloack)
                amin3D.speed = 2f;

        }
        else
        {
            if (!ItemManager.isloack)
            {
                // Delayx2 runs after 0.7 seconds and keeps waiting while holl is set.
                Invoke("Delayx2", 0.7f);
            }
            
        }
    }

    /// <summary>
    /// Invoked by name, 0.25 seconds after an isloack attack; renaming it breaks the Invoke string.
    /// </summary>
    void DelayFight()
    {
        block.instance.GetColision(true);
    }
    /// <summary>
    /// Sets the flag that makes Delayx2 keep deferring, and resets the animation speed to 1.
    /// </summary>
    public void Holl()
    {
        amin3D.speed = 1f;
        holl = true;
    }

    public void ExitHoll()
    {
        holl = false;
    }

    /// <summary>
    /// Invoked by name. It sets speed to 3.5 unless holl is set, in which case it checks again 0.7
    /// seconds later until ExitHoll clears the flag.
    /// </summary>
    void Delayx2()
    {
        if (!holl)
        {
            _speed = 3.5f;
            amin3D.speed = 1f;
        }
        else
        {
            Invoke("Delayx2", 0.7f);
        }
    }

    /// <summary>
    /// Press and release of the jump control. In water, a press or release more than 0.2 seconds
    /// after the last stroke sets gravity to 2 and upward velocity to 5. On land, a press while
    /// grounded starts the jump and the held boost. A release sets timedelayjump to 0.3, so
    /// FixedUpdate ends the boost on its next step.
    /// </summary>
    public void Jump(bool isjumpp)
    {
        if (isdie) return;
        if (isplay)
        {
            if (Onwater)
            {
                if (delaywater > 0.2f)
                {
                    delaywater = 0;
                    rb2d.gravityScale = 2;
                    rb2d.velocity = new Vector2(rb2d.velocity.x, 5);
                }
            }
            else
            {
                if (_alowjump)
                {
                    // Clears any parent transform so the jump is not carried along by an object
                    // the player was attached to.
                    gameObject.transform.parent = null;
                    // Inside the grounded check, so the sound plays on a release while grounded as
                    // well as on a press.
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.jump.Play();
                    if (isjumpp)
                    {
                        _alowjump = false;
                        amin3D.SetBool("jump", true);

                        // Random.Range with int bounds excludes the maximum, so the random style
                        // is 0 or 1; with an enemy nearby it is always 1.
                        if(Playercheck.instance.Checkhaveenamy)
                            amin3D.SetInteger("stylejump",1);
                        else
                            amin3D.SetInteger("stylejump",Random.Range(0,2));

                        rb2d.velocity = new Vector2(rb2d.velocity.x, _jump);
                    }
                    // This 0 is overwritten by the 0.3 just below, so on land a release always
                    // ends the boost.
                    if (!isjumpp)
                        timedelayjump = 0;
                    _isjump = isjumpp;
                }
                if (!isjumpp)
                    timedelayjump = 0.3f;
            }
        }

    }

    /// <summary>
    /// Only drives the crouch animation; it does not change the colliders or movement.
    /// </summary>
    public void Down(bool down)
    {
        amin3D.SetBool("nam",down);
    }

    /// <summary>
    /// 3 means left and 4 means right; other values only reset "dd" and may send the UI trigger.
    /// Facing flips through the sprite root's x scale. The "play" trigger is skipped near a pipe so
    /// the UI keeps the "dow" state that OnTriggerStay2D sets.
    /// </summary>
    public void MuvingPlayer(int _value)
    {
        if (isplay && !iswin)
        {
            amin3D.SetInteger("dd",0);
            if (!alowopenbost)
            {
                Uimanager.instance.GetComponent<Animator>().SetTrigger("play");
            }
            switch (_value)
            {
                case 3:
                    Stylemuve = Stylemuving.left;
                    amin3D.SetBool("run",true);
                    spiterrotay.transform.localScale = new Vector3(-1f,1f,1f);
                    break;
                case 4:
                    amin3D.SetBool("run",true);
                    Stylemuve = Stylemuving.right;
                    spiterrotay.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
            }
        }
    }

    /// <summary>
    /// Leaving the pipe trigger closes the pipe prompt and switches the UI back to "play".
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "treedowitem")
        {
            alowopenbost = false;
            Uimanager.instance.GetComponent<Animator>().SetTrigger("play");
        }
    }

    /// <summary>
    /// Runs every physics step inside a trigger. In a pipe trigger the prompt is reopened each
    /// step, but only at timeScale 1. Any other trigger except "sowanimation" closes it.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "treedowitem")
        {
            if (Time.timeScale == 1)
            {
                alowopenbost = true;
                Uimanager.instance.GetComponent<Animator>().SetTrigger("dow");
            }
        }
        else
        {
            if (collision.gameObject.tag != "sowanimation")
                if (alowopenbost)
                {
                    alowopenbost = false;
                    Uimanager.instance.GetComponent<Animator>().SetTrigger("play");
                }
        }
    }

    /// <summary>
    /// Order of checks: boss stomp, then pickups, then enemies (invincible knock-out or
    /// HandlingEnamy), then hazards and level events, and last the item blocks hit from below that
    /// act as triggers. One collider can match more than one stage, since the switches do not
    /// return early.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "bostbohung" || collision.gameObject.tag == "boss2")
        {
            CheckKillBostcld(collision);
        }
        switch (collision.gameObject.tag)
        {
            // Pickup that starts ItemManager's EnambeItemNotdie coroutine; Destroy takes effect at
            // the end of the frame, so the position read on the next line is still valid.
            case "notdie":
                if (Soundmanager.instance != null)
                    Soundmanager.instance.killed_by_bullet.Play();
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                Destroy(collision.gameObject);
                ItemManager.Instance.StartCoroutine(ItemManager.Instance.EnambeItemNotdie());
                break;
            case "coin":
                if (Soundmanager.instance != null)
                    Soundmanager.instance.coin.Play();
                // Coin: counted in the UI, then deactivated rather than destroyed.
                Uimanager.instance.nowcoinlenth++;
                ItemManager.Instance.Effctcoin(collision.gameObject.transform.position);
                ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
				ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
				collision.gameObject.SetActive(false);
                break;
			// Diamond: starts Get100Coint at its position, also adds one to the coin count, and is
			// destroyed.
			case "diamond":
				if (Soundmanager.instance != null)
					Soundmanager.instance.coin.Play();
				ItemManager.Instance.StartCoroutine(ItemManager.Instance.Get100Coint(collision.gameObject.transform.position));
				Uimanager.instance.nowcoinlenth++;
				ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
				Destroy(collision.gameObject);
				break;
        }
        if (ItemManager.Instance.neverdie)
        {
            // While invincible only fish and octopus are knocked out here: their script is
            // disabled, a Rigidbody2D is added, the box collider is turned off and they are
            // launched up at 6, so they fall through the level.
            switch (collision.gameObject.tag)
            {
                case "fish":
                    collision.gameObject.GetComponent<Fish>().enabled = false;
                    Uimanager.instance.nowenmylength += 1;
                    Uimanager.instance.UpDateData(100, 0);
                    collision.gameObject.AddComponent<Rigidbody2D>();
                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                    break;

                case "octopus":
                    collision.gameObject.GetComponent<Octopus>().enabled = false;
                    Uimanager.instance.nowenmylength += 1;
                    Uimanager.instance.UpDateData(100, 0);
                    collision.gameObject.AddComponent<Rigidbody2D>();
                    collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                    collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                    collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                    break;
            }
            if (Soundmanager.instance != null)
                Soundmanager.instance.killed_by_bullet.Play();
        }
        else
        {
            // Without invincibility every trigger goes to HandlingEnamy, which ignores tags it has
            // no case for.
            HandlingEnamy(collision.gameObject);
        }
        switch (collision.gameObject.tag)
        {
            // Turns this marker solid and stops the player; OnCollisionExit2D turns it back into a
            // trigger.
            case "checkmv":
                rb2d.velocity = Vector2.zero;
                collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
            // Hands death straight to the UI, without the OnDie animation or coroutine.
            case "die":
                Uimanager.instance.OnDie();
                ExitMuving();
                isplay = false;
                break;
            // Goal flag: the player slides down with gravity 1.5, and the flag's Win component
            // gets the height at which the player grabbed it. The sound plays even when isplay is
            // already false.
            case "win":
                if (Soundmanager.instance != null)
                    Soundmanager.instance.flag_down.Play();
                if (isplay)
                {
                    amin3D.SetTrigger("dow");

                    rb2d.gravityScale = 1.5f;
                    targetwin = collision.transform.FindChild("pointwin").gameObject.transform;
                    collision.gameObject.GetComponent<Animator>().SetTrigger("win");
                    collision.gameObject.GetComponent<Win>().distin = transform.position.y;
                    isplay = false;
                    rb2d.velocity = Vector2.zero;
                }
                break;
            // Level end without the flag; Win runs its timed sequence.
            case "openneck":
                isplay = false;
                StartCoroutine(Win());
                break;
            case "cactus":
                if (ItemManager.Instance.neverdie)
                {
                    Destroy(collision.gameObject);
                }
                else
                {
                    OnDie();
                }
                break;
            // Hazard: a big player shrinks instead of dying; a Bomwater object also plays its
            // "bum" animation. Invincibility skips all of it.
            case "chong":
                if (!ItemManager.Instance.neverdie)
                {
                    if (ItemManager.Instance.isbigmushroom)
                    {
                        StartCoroutine(DelayAniSmall(collision.gameObject));
                    }
                    else
                    {
                        OnDie();
                    }
                    if (collision.gameObject.GetComponent<Bomwater>())
                        collision.gameObject.GetComponent<Animator>().SetTrigger("bum");
                }
                break;
            case "bostbig":
                Camerafolow.instance.inbosst = false;
                bost.SetActive(true);
                Camerafolow.instance.FlowBackGroudBost(bost);
                break;
            // Entering water: Update's swim logic and Jump's stroke mode turn on, and the speed
            // starts at 3.
            case "water":
                Onwater = true;
                Camerafolow.instance.LoadBgName("watertbg");
                _speed = 3;
                Camerafolow.instance.inbosst = false;
                bost.SetActive(true);
                Camerafolow.instance.FlowBackGroudBost(bost);
                break;
        }
        // Block hit from below as a trigger: its centre must be above the player's and within 0.25
        // on x, so a glancing side touch does nothing.
        if (collision.gameObject.tag == "getdiamond" || collision.gameObject.tag == "itemblock" || collision.gameObject.tag == "itemnam")
        {
            if (collision.gameObject.transform.position.y > transform.position.y)
            {
                if (collision.gameObject.transform.position.x < transform.position.x + 0.25f)
                {
                    if (collision.gameObject.transform.position.x > transform.position.x - 0.25f)
                    {
                        ItemManager.Instance.Effctcoin(collision.gameObject.transform.position);
                        collision.gameObject.GetComponent<Animator>().enabled = true;
                        switch (collision.gameObject.tag)
                        {
                            case "getdiamond":
                                if (collision.gameObject.GetComponent<ItemBlock>().haveitem)
                                {
                                    collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                                    collision.gameObject.GetComponent<Animator>().SetTrigger("getitem");
                                    collision.gameObject.GetComponent<ItemBlock>().ShowBoxItemInvisible();
                                    collision.gameObject.GetComponent<Animator>().enabled = true;
                                    StartCoroutine(UpBlock(collision.gameObject));

                                    ItemManager.Instance.StartCoroutine(ItemManager.Instance.Getdiamond(collision.gameObject.transform.position));
                                    collision.gameObject.GetComponent<ItemBlock>().haveitem = false;
                                }
                                break;
                            case "itemblock":
                                if (collision.gameObject.GetComponent<ItemBlock>().haveitem)
                                {
                                    collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                                    Uimanager.instance.UpDateData(50, 1);
                                    collision.gameObject.GetComponent<ItemBlock>().haveitem = false;
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    if (Soundmanager.instance != null)
                                        Soundmanager.instance.coin.Play();
                                }
                                break;
                            case "itemnam":
                                if (collision.gameObject.GetComponent<ItemBlock>().itembig)
                                {
                                    collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                                    if (Soundmanager.instance != null)
                                        Soundmanager.instance.mushroom_appear.Play();
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    Uimanager.instance.UpDateData(100, 0);
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                }
                                break;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Goal sequence: the win animation and the camera animator start at once, the moving-info
    /// panel hides after 1 second, and the UI Win coroutine starts 2.5 seconds later, 3.5 seconds
    /// in all.
    /// </summary>
    public IEnumerator Win()
    {
        iswin = false;
        amin3D.SetTrigger("win");
        Camerafolow.instance.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        Uimanager.instance.gameObject.transform.FindChild("Panelplaying").transform.FindChild("Panelinformoving").gameObject.SetActive(false);
        rb2d.velocity = Vector2.zero;
        yield return new WaitForSeconds(2.5f);
        Uimanager.instance.StartCoroutine(Uimanager.instance.Win());
    }

    /// <summary>
    /// Tracks the last support the player left, in backads, for PlayOnWhachADS to revive on.
    /// Objects tagged "freefall" only count if they carry a HingeJoint2D, and "ptatformledown"
    /// never counts. Leaving a contact while falling sets Playercheck.checkjump; leaving any
    /// non-pipe collider closes the pipe prompt.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.transform.position.y < transform.position.y && collision.gameObject.tag != "freefall" && collision.gameObject.tag != "ptatformledown")
        {
            backads = collision.gameObject;
        }
		if (collision.gameObject.tag == "freefall" && collision.gameObject.GetComponent<HingeJoint2D>())
		{
			backads = collision.gameObject;
		}
        if (collision.gameObject.tag == "checkmv")
        {
            collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        }
        if (rb2d.velocity.y < 0 && collision.gameObject.tag != "freefall")
        {
            Playercheck.checkjump = true;
        }

        if (collision.gameObject.tag != "treedowitem" && alowopenbost)
        {
            alowopenbost = false;
            Uimanager.instance.GetComponent<Animator>().SetTrigger("play");
        }
    }

    /// <summary>
    /// callsmall is false while DelayAniSmall runs, so further hits are ignored; distin is how far
    /// the player's centre must be above an enemy's to count as a stomp.
    /// </summary>
    private bool callsmall = true;
    private float distin = 0.3f;
    /// <summary>
    /// Decides stomp or hurt for each enemy tag. Example: enemy at y = 2, player at y = 2.4 falling
    /// at -3 gives 2.4 &gt; 2.3, so it is a stomp. The same position while rising at 2 is not,
    /// because upward speed over 1 cancels it.
    /// </summary>
    void HandlingEnamy(GameObject enamy)
    {
        if (!callsmall)
            return;
        bool fromabove = transform.position.y > enamy.transform.position.y + distin;
        if (rb2d.velocity.y > 1)
            fromabove = false;
        // Set on every enemy contact, including the ones that hurt the player.
        amin3D.SetInteger("stylejump",1);
        
		GameObject effect;
        switch (enamy.tag)
        {
            // A stomp bounces the player up at 7, counts the kill and lets BugsEnamy run its
            // death. A side hit shrinks a big player or kills a small one and stops the enemy.
            case "saudo":
                if (fromabove)
                {
                    effect = Instantiate(killenamyefct, enamy.transform.position, Quaternion.identity);
                    Destroy(effect,2f);
                    ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                    amin3D.SetBool("jump", true);
                    Uimanager.instance.nowenmylength++;
                    rb2d.velocity = new Vector2(0, 7);
                    enamy.GetComponent<BugsEnamy>().Die();
                    enamy.GetComponent<Animator>().SetBool("diie", true);
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.killenamysaudo.Play();
                }
                else
                {
                    if (ItemManager.Instance.isbigmushroom)
                    {
                        StartCoroutine(DelayAniSmall(enamy));
                    }
                    else
                    {
                        OnDie();
                        enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    }
                }
                break;
            // A stomp marks the parent Cannon as down and turns off its circle collider. A side
            // touch kills a small player only while the cannon is not down and the player's
            // vertical speed is between -1 and 1.
            case "cannon":
                if (fromabove)
                {
                    // Hides the player's third child during the stomp.
                    transform.GetChild(2).transform.gameObject.SetActive(false);

                    ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                    enamy.GetComponent<CircleCollider2D>().enabled = false;
                    rb2d.velocity = new Vector2(0, 7);
                    enamy.transform.parent.GetComponent<Cannon>().down = true;
                }else if (ItemManager.Instance.isbigmushroom)
                {
                    StartCoroutine(DelayAniSmall(enamy));
                }
                else
                {
                    if (!enamy.transform.parent.GetComponent<Cannon>().down)
                        if (rb2d.velocity.y >= -1 && rb2d.velocity.y <= 1)
                        {
                            OnDie();
                            effect = Instantiate(killenamyefct, enamy.transform.position, Quaternion.identity);
                            Destroy(effect, 2f);
                        }
                }
               break;
            case "snail":
                if (enamy.GetComponent<SnailEnamy>().call)
                {
                    amin3D.SetBool("jump", true);
                    enamy.GetComponent<SnailEnamy>().Again();
                    switch (enamy.GetComponent<SnailEnamy>().CheckStyle())
                    {
                        case 0:
                            effect = Instantiate(killenamyefct, enamy.transform.position, Quaternion.identity);
                            Destroy(effect,2f);
                            Uimanager.instance.nowenmylength++;
                            ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                            if (fromabove)
                            {
                                if (Soundmanager.instance != null)
                                    Soundmanager.instance.killenamysaudo.Play();
                                rb2d.velocity = new Vector2(0, 7);
                                enamy.GetComponent<SnailEnamy>().Die();
                            }
                            else if (ItemManager.Instance.isbigmushroom)
                            {
                                StartCoroutine(DelayAniSmall(enamy));
                            }
                            else
                            {
                                enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                                OnDie();
                            }
                            break;
                        case 1:
                            ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                            if (Soundmanager.instance != null)
                                Soundmanager.instance.killenamysaudo.Play();
                            rb2d.velocity = new Vector2(0, 7);
                            enamy.GetComponent<SnailEnamy>().Die();
                            break;
                        case 2:
                            ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                            if (fromabove)
                            {
                                rb2d.velocity = new Vector2(0, 7);
                                enamy.GetComponent<SnailEnamy>().Die();
                            }
                            else if (ItemManager.Instance.isbigmushroom)
                            {
                                StartCoroutine(DelayAniSmall(enamy));
                            }
                            else
                            {
                                OnDie();
                                enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                            }
                            break;
                    }
                }
                break;
            // Stomped frogs lose their script and box collider and are destroyed 3 seconds later.
            case "frog":
                if (fromabove)
                {
                    amin3D.SetBool("jump", true);
                    effect = Instantiate(killenamyefct, enamy.transform.position, Quaternion.identity);
                    Destroy(effect, 2f);
                    ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                    Uimanager.instance.nowenmylength++;
                    rb2d.velocity = new Vector2(0, 7);
                    enamy.GetComponent<Animator>().SetTrigger("die");
                    enamy.gameObject.GetComponent<FlogEnamy>().enabled = false;
                    enamy.GetComponent<BoxCollider2D>().enabled = false;
                    Destroy(enamy, 3f);
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.killenamysaudo.Play();
                    enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                }
                else
                {
                    if (ItemManager.Instance.isbigmushroom)
                    {
                        StartCoroutine(DelayAniSmall(enamy));
                    }
                    else
                    {
                        OnDie();
                        enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                    }

                }
                break;
            // The "bird" tag covers Bird, Dragon and Spider components; each has its own collider
            // type, so only the one present is turned off. The added Rigidbody2D makes it fall,
            // and it is destroyed after 5 seconds.
            case "bird":
                if (fromabove)
                {
                    amin3D.SetBool("jump", true);
                    effect = Instantiate(killenamyefct, enamy.transform.position, Quaternion.identity);
                    Destroy(effect, 2f);
                    ItemManager.Instance.ShowStarMove(enamy.transform.position, 100, 0);
                    Uimanager.instance.nowenmylength++;
                    rb2d.velocity = new Vector2(0, 7);
                    enamy.GetComponent<Animator>().SetBool("die",true);
                    
                    
                    if(enamy.GetComponent<Bird>()){
                        enamy.GetComponent<Bird>().enabled = false;
                        enamy.GetComponent<CircleCollider2D>().enabled = false;
                    }
                    
                    if(enamy.GetComponent<Dragon>()){
                        enamy.GetComponent<Dragon>().enabled = false;
                        enamy.GetComponent<BoxCollider2D>().enabled = false;
					}
                    
                    if(enamy.GetComponent<Spider>()){
                        enamy.GetComponent<Spider>().enabled = false;
                        enamy.GetComponent<CircleCollider2D>().enabled = false;
					}
                    
                    enamy.AddComponent<Rigidbody2D>();
                    Destroy(enamy,5f);
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.killenamysaudo.Play();
                }
                else
                {
                    if (ItemManager.Instance.isbigmushroom)
                    {
                        StartCoroutine(DelayAniSmall(enamy));
                    }
                    else
                    {
                        OnDie();
                    }
                }
                break;
            // Fish, crab and octopus cannot be stomped: a big player shrinks and a small one dies
            // whatever the direction.
            case "fish":
                if (ItemManager.Instance.isbigmushroom)
                {
		            if (Soundmanager.instance != null)
			            Soundmanager.instance.killenamysaudo.Play();
                    StartCoroutine(DelayAniSmall(enamy));
                }
				else
				{
					OnDie();
				}
               break;
			case "crab":
				if (ItemManager.Instance.isbigmushroom)
				{
					if (Soundmanager.instance != null)
						Soundmanager.instance.killenamysaudo.Play();
					StartCoroutine(DelayAniSmall(enamy));
				}
				else
				{
					OnDie();
				}
				break;
            case "octopus":
                if (ItemManager.Instance.isbigmushroom)
                {
                    if (Soundmanager.instance != null)
                        Soundmanager.instance.killenamysaudo.Play();
                    StartCoroutine(DelayAniSmall(enamy));
                }
                else
                {
                    OnDie();
                }
                break;
        }
    }

    /// <summary>
    /// Grow sequence, which does nothing once the file flag is set. GetModemushRoomred reads
    /// isbigmushroom before it is set true here, so the first mushroom gives plain big and a second
    /// one while big gives the red mode. Physics is frozen and the player is locked out until the
    /// animation ends, then velocity and gravity are restored.
    /// </summary>
    public IEnumerator DelayAniBig()
    {
        if (!ItemManager.Instance.isbigmushroomfile)
        {
            Uimanager.instance.SetAxButont(1);
            // A paused game would never get past WaitForSeconds, so time runs at 0.8 during the
            // animation and goes back to 0 at the end only if it is still 0.8.
            if (Time.timeScale == 0)
                Time.timeScale = 0.8f;
            yield return new WaitForSeconds(0.005f);
            if (!ItemManager.Instance.isbigmushroom)
            {
                GetModemushRoomred(false);
            }
            else
            {
                GetModemushRoomred(true);
            }
            isplay = false;
            _isjump = false;
            GetComponent<BoxCollider2D>().enabled = false;
            GetComponent<CircleCollider2D>().enabled = false;
            Vector2 lastvelocity = GetComponent<Rigidbody2D>().velocity;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Rigidbody2D>().gravityScale = 0;
            ItemManager.Instance.isbigmushroom = true;
            rb2d.velocity = Vector2.zero;

            // Waits one frame before the scale steps start.
            yield return 0;
            GameObject scalebig = spiterrotay.transform.GetChild(0).gameObject;
            if (!ItemManager.isloack)
            {
                // From the small scale of 0.7: eight steps of +0.04 reach 1.02, five of -0.04
                // reach 0.82, three of +0.04 reach 0.94, and the scale then snaps to 0.9. The
                // taller box collider is set only on this path, so isloack mode keeps the small
                // one.
                for (var i = 0; i < 8; i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    scalebig.transform.localScale += new Vector3(0.04f, 0.04f, 0.04f);
                    scalebig.transform.Translate(0, 0.02f, 0);
                }
                for (var i = 0; i < 8; i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    if (i < 5)
                    {
                        scalebig.transform.localScale -= new Vector3(0.04f, 0.04f, 0.04f);
                        scalebig.transform.Translate(0, -0.02f, 0);
                    }
                    else
                    {
                        scalebig.transform.localScale += new Vector3(0.04f, 0.04f, 0.04f);
                        scalebig.transform.Translate(0, 0.02f, 0);
                    }
                }
                GetComponent<BoxCollider2D>().offset = new Vector2(-0.0094f,0.265f);
                GetComponent<BoxCollider2D>().size = new Vector2(0.35f, 0.6988f);
                scalebig.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                scalebig.transform.localPosition = new Vector3(0, 0.144f, 0f);
            }
            GetComponent<BoxCollider2D>().enabled = true;
            GetComponent<CircleCollider2D>().enabled = true;
            GetComponent<Rigidbody2D>().gravityScale = glavity;
            GetComponent<Rigidbody2D>().velocity = lastvelocity;
            isplay = true;
            if (Time.timeScale == 0.8f)
                Time.timeScale = 0f;
        }
    }

    /// <summary>
    /// Shrink after a hit. callsmall stays false for its whole length, about 0.22 seconds of waits
    /// plus frame rounding, so further hits do nothing. A GetBlock shot fires in every mode. The
    /// enemy's physics is frozen and then restored if the enemy still exists, since a destroyed
    /// enemy compares equal to null.
    /// </summary>
    public IEnumerator DelayAniSmall(GameObject enamy)
    {
        if (callsmall)
        {
            Camerafolow.instance.GetViBer();

            amingun.GetComponent<GetBlock>().GetShot(spiterrotay.transform.localScale.x);
            GetModemushRoomred(false);
            if (Soundmanager.instance != null)
                Soundmanager.instance.pipe_enter.Play();
            callsmall = false;
            _isjump = false;
            // Only enemies with a Rigidbody2D are frozen, so the collider lookup assumes one
            // exists alongside it.
            if (enamy.GetComponent<Rigidbody2D>())
            {
                enamy.GetComponent<Collider2D>().enabled = false;
                enamy.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                enamy.GetComponent<Rigidbody2D>().gravityScale = 0;
            }
            showstardie.SetActive(true);
            yield return new WaitForSeconds(0.02f);
            GameObject scalebig = spiterrotay.transform.GetChild(0).gameObject;
            if (!ItemManager.isloack)
            {
                scalebig.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                scalebig.transform.localPosition = new Vector3(0, 0.144f, 0);
                // From 0.9: eight steps of -0.03 reach 0.66, eight of +0.03 return to 0.9, eight
                // more of -0.03 reach 0.66, and the scale then snaps to 0.7, the size the grow
                // sequence starts from.
                for (var i = 0; i < 8; i++)
                {
                    yield return new WaitForSeconds(0.01f);
                    scalebig.transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
                    scalebig.transform.Translate(0, -0.02f, 0);
                }
                for (var i = 0; i < 8; i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    scalebig.transform.localScale += new Vector3(0.03f, 0.03f, 0.03f);
                    scalebig.transform.Translate(0, 0.02f, 0);
                }
                for (var i = 0; i < 8; i++)
                {
                    yield return new WaitForSeconds(0.01f);
                    scalebig.transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
                    scalebig.transform.Translate(0, -0.02f, 0);
                }
                scalebig.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                scalebig.transform.localPosition = new Vector3(0, 0.024f, 0);
            }
            transform.GetChild(0).gameObject.SetActive(true);
            ItemManager.Instance.isbigmushroom = false;
            if (enamy != null && enamy.GetComponent<Rigidbody2D>())
            {
                enamy.GetComponent<Collider2D>().enabled = true;
                enamy.GetComponent<Rigidbody2D>().gravityScale = glavity;
            }
            showstardie.SetActive(false);
            Uimanager.instance.SetAxButont(0);
            // Back to the short box collider; callsmall is set true only after this, which ends
            // the period in which hits are ignored.
            GetComponent<BoxCollider2D>().offset = new Vector2(-0.0094f, 0.101f);
            GetComponent<BoxCollider2D>().size = new Vector2(0.35f, 0.37f);
            callsmall = true;
        }

    }

    /// <summary>
    /// Landing while airborne. On ground-like tags below the player's centre + 0.1, landing needs
    /// vertical speed exactly 0 plus the ground check. On moving platforms, landing is forced after
    /// 0.1 seconds of contact even without those, since the player can move with the platform.
    /// </summary>
    void OnCollisionStay2D(Collision2D collision)
    {
        if (!_alowjump)
        {
            if (collision.gameObject.tag == "blockblack" || collision.gameObject.tag == "tile" || collision.gameObject.tag == "tilelvclose" || collision.gameObject.tag == "treedowitem" || collision.gameObject.tag == "itemblock"
                || collision.gameObject.tag == "getdiamond" || collision.gameObject.tag == "freefall" || collision.gameObject.tag == "ptatformleftright" || collision.gameObject.tag == "ptatformledown" || collision.gameObject.tag == "ptatformledownup" || collision.gameObject.tag == "ptatformledownuplr"
                || collision.gameObject.tag == "getneverdie" || collision.gameObject.tag == "itemnam" || collision.gameObject.tag == "itemblockcoin" || collision.gameObject.tag == "cannon")
            {
                if (collision.gameObject.transform.position.y < transform.position.y + 0.1f)
                {
                    if (rb2d.velocity.y == 0 && checjump)
                    {
                        if(!_alowjump)
                            Playercheck.instance.GetSmoke(transform);
                        _alowjump = true;
                        rb2d.velocity = Vector2.zero;
                        amin3D.SetBool("jump", false);
                    }
                }
                if (collision.gameObject.tag == "freefall" || collision.gameObject.tag == "ptatformledown" || collision.gameObject.tag == "ptatformledownup")
                {
                    // One timer shared by all platform contacts; it resets only when it triggers a
                    // landing.
                    delay += Time.deltaTime;
                    if (delay >= 0.1f)
                    {
                        if(!_alowjump)
                            Playercheck.instance.GetSmoke(transform);
                        _alowjump = true;
                        amin3D.SetBool("jump", false);
                        rb2d.velocity = Vector2.zero;
                        delay = 0;
                    }
                }
            }
        }
    }
    float delay;

    /// <summary>
    /// Contact handler: mushrooms start the grow; boss bodies hurt the player (boss2 only while
    /// isactack); enemies are knocked out while invincible or passed to HandlingEnamy. Ground tags
    /// land the player, and blocks above within 0.34 on x are bumped by the player's head.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "mushroom")
        {
			// Destroy is deferred to the end of the frame, so the position is still readable a few
			// lines later.
			Destroy(collision.gameObject);
            StartCoroutine(DelayAniBig());
            Getitem.instance.OnEnableefct();
            ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
			if (Soundmanager.instance != null)
				Soundmanager.instance.mushroom_catch.Play();
        }
        if (collision.gameObject.tag == "bostbohung")
        {
            if (ItemManager.Instance.isbigmushroom)
            {
                StartCoroutine(DelayAniSmall(collision.gameObject));
            }
            else
            {
                OnDie();
            }
        }

        if (collision.gameObject.tag == "boss2" && collision.gameObject.GetComponent<Bost2>().isactack)
        {
            if (ItemManager.Instance.isbigmushroom)
            {
                StartCoroutine(DelayAniSmall(collision.gameObject));
            }
            else
            {
                OnDie();
            }
        }

        if (collision.gameObject.tag == "saudo" || collision.gameObject.tag == "snail" || collision.gameObject.tag == "frog" || collision.gameObject.tag == "bird" || collision.gameObject.tag == "crab")
        {
            if (ItemManager.Instance.neverdie)
            {
                switch (collision.gameObject.tag)
                {

                    case "saudo":
                        collision.gameObject.GetComponent<BugsEnamy>().enabled = false;
                        Uimanager.instance.nowenmylength++;
                        ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                        collision.gameObject.transform.localScale = new Vector2(collision.gameObject.transform.localScale.x, collision.gameObject.transform.localScale.y * -1);
                        collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                        break;
                    case "snail":
                        collision.gameObject.GetComponent<SnailEnamy>().enabled = false;
                        collision.gameObject.GetComponent<Animator>().SetBool("issnail", true);
                        Uimanager.instance.nowenmylength += 1;
                        ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                        break;
                    case "frog":
                        collision.gameObject.GetComponent<FlogEnamy>().enabled = false;
                        Uimanager.instance.nowenmylength += 1;
                        ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
                        collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                        break;
                    case "bird":
                        if(collision.gameObject.GetComponent<Bird>()){
                            collision.gameObject.GetComponent<Bird>().enabled = false;
							collision.gameObject.GetComponent<CircleCollider2D>().enabled = false;
						}
                        
                        if(collision.gameObject.GetComponent<Dragon>()){
                            collision.gameObject.GetComponent<Dragon>().enabled = false;
							collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
						}
                        Uimanager.instance.nowenmylength++;
                        ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                        collision.gameObject.AddComponent<Rigidbody2D>();
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                        collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 6);
                        collision.gameObject.GetComponent<Animator>().SetBool("die",true);
                        break;
                    case "crab":
                        collision.gameObject.GetComponent<Crab>().enabled = false;
                        collision.gameObject.GetComponent<Rigidbody2D>().gravityScale = glavity;
                        collision.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                        break;
                }
                if (Soundmanager.instance != null)
                    Soundmanager.instance.killed_by_bullet.Play();
                // Pushes the player down by 5 after plowing through an enemy while invincible.
                rb2d.velocity = new Vector2(rb2d.velocity.x, rb2d.velocity.y - 5);
            }
            else
            {
                HandlingEnamy(collision.gameObject);
            }
        }

        if (collision.gameObject.tag == "blockblack" || collision.gameObject.tag == "tile" || collision.gameObject.tag == "tilelvclose" || collision.gameObject.tag == "treedowitem" || collision.gameObject.tag == "itemblock"
            || collision.gameObject.tag == "getdiamond" || collision.gameObject.tag == "freefall" || collision.gameObject.tag == "ptatformleftright" || collision.gameObject.tag == "ptatformledown" || collision.gameObject.tag == "ptatformledownup" || collision.gameObject.tag == "ptatformledownuplr"
            || collision.gameObject.tag == "getneverdie" || collision.gameObject.tag == "itemnam" || collision.gameObject.tag == "itemblockcoin")
        {
            if (collision.gameObject.transform.position.y < transform.position.y + 0.1f)
            {
                // Looser than the stay check: any vertical speed between -1 and 1 counts, provided
                // the ground check also hits.
                if (rb2d.velocity.y < 1 && rb2d.velocity.y > -1 && checjump)
                {
                    if(!_alowjump)
                        Playercheck.instance.GetSmoke(transform);
                    _alowjump = true;
                    rb2d.velocity = Vector2.zero;
                    amin3D.SetBool("jump", false);
                }
            }
            // These two platforms land the player at first contact, even from the side.
            if (collision.gameObject.tag == "freefall" || collision.gameObject.tag == "ptatformledown")
            {
                if(!_alowjump)
                    Playercheck.instance.GetSmoke(transform);
                _alowjump = true;
                rb2d.velocity = Vector2.zero;
            }
        }

        // Head bump: the block's centre must be above the player's and within 0.34 on x. A match
        // ends the held jump, runs the block's action and returns, which skips the landing check
        // in the else branch.
        if (collision.gameObject.tag == "getneverdie" || collision.gameObject.tag == "blockblack" || collision.gameObject.tag == "itemblock" || collision.gameObject.tag == "itemblockcoin"
            || collision.gameObject.tag == "itemnam" || collision.gameObject.tag == "getdiamond" || collision.gameObject.tag == "bostup")
        {
            if (collision.gameObject.transform.position.y > transform.position.y)
            {
                if (collision.gameObject.transform.position.x < transform.position.x + 0.34f)
                {
                    if (collision.gameObject.transform.position.x > transform.position.x - 0.34f)
                    {
                        if (collision.gameObject.GetComponent<Animator>())
                        {
                            collision.gameObject.GetComponent<Animator>().enabled = true;
                        }
                        _isjump = false;
                        switch (collision.gameObject.tag)
                        {
                            // A big player breaks a plain block through UpBlockItem; a small one
                            // only bumps it.
                            case "blockblack":
                                if (ItemManager.Instance.isbigmushroom)
                                {
                                    StartCoroutine(UpBlockItem(collision.gameObject));
                                }
                                else
                                {
                                    StartCoroutine(UpBlock(collision.gameObject));
                                }
                                break;
                            case "itemblock":
                                if (collision.gameObject.GetComponent<ItemBlock>().haveitem)
                                {
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
                                    ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
                                    collision.gameObject.GetComponent<ItemBlock>().haveitem = false;
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    if (Soundmanager.instance != null)
                                        Soundmanager.instance.coin.Play();
                                }
                                break;
                            // Multi-coin block: each hit takes one coin, and once coin reaches 0 a
                            // remaining item comes out. With coin = 3, hits one to three give
                            // coins and the fourth gives the item.
                            case "itemblockcoin":
                                if (collision.gameObject.GetComponent<ItemBlock>().coin > 0)
                                {
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimationmoritem();
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
                                    ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    collision.gameObject.GetComponent<ItemBlock>().coin--;
                                }
                                else if (collision.gameObject.GetComponent<ItemBlock>().haveitem)
                                {
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
                                    ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
                                    collision.gameObject.GetComponent<ItemBlock>().haveitem = false;
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                    StartCoroutine(UpBlock(collision.gameObject));
                                }
                                break;
                            case "itemnam":
                                if (collision.gameObject.GetComponent<ItemBlock>().itembig)
                                {
                                    if (Soundmanager.instance != null)
                                        Soundmanager.instance.mushroom_appear.Play();
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                }
                                break;
                            case "getneverdie":
                                if (collision.gameObject.GetComponent<ItemBlock>().neverdie)
                                {
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 100, 0);
                                    collision.gameObject.GetComponent<ItemBlock>().HideAnimation();
                                }
                                break;
                            // Pays out once: coin is set to 0 and the BostUp on the first child is
                            // told to start.
                            case "bostup":
                                if (collision.gameObject.GetComponent<ItemBlock>().coin > 0)
                                {
                                    Debug.Log("cldt");
                                    collision.gameObject.GetComponent<Animator>().SetTrigger("getitem");
                                    ItemManager.Instance.ShowStarMove(collision.gameObject.transform.position, 50, 0);
                                    ItemManager.Instance.ShowCointMove(collision.gameObject.transform.position);
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    collision.gameObject.GetComponent<ItemBlock>().coin = 0;
                                    collision.gameObject.transform.GetChild(0).gameObject.GetComponent<BostUp>().GetDeLay(true);
                                }
                                break;
                            case "getdiamond":
                                if (collision.gameObject.GetComponent<ItemBlock>().haveitem)
                                {
                                    collision.gameObject.GetComponent<ItemBlock>().haveitem = false;
                                    collision.gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
                                    collision.gameObject.GetComponent<Animator>().SetTrigger("getitem");
                                    collision.gameObject.GetComponent<ItemBlock>().ShowBoxItemInvisible();
                                    collision.gameObject.GetComponent<Animator>().enabled = true;
                                    StartCoroutine(UpBlock(collision.gameObject));
                                    ItemManager.Instance.StartCoroutine(ItemManager.Instance.Getdiamond(collision.gameObject.transform.position));
                                }
                                break;
                        }
                        return;
                    }
                }
                // Above the player but outside the x range: the held jump still ends, with no
                // block action.
                _isjump = false;
            }
            else{
                // Block centre level with or below the player's: counts as landing on it if the
                // ground check hits, with no speed test.
                if (checjump)
                {
                    if(!_alowjump)
                        Playercheck.instance.GetSmoke(transform);
                    _alowjump = true;
                }
            }
        }
    }

    /// <summary>
    /// Breaks the block: spawns the effect matching the area, adds 5 points and destroys the block.
    /// killenamy is placed where the block was for 0.5 seconds.
    /// </summary>
    private IEnumerator UpBlockItem(GameObject block)
    {
        amin3D.SetTrigger("nojump");
        if (Soundmanager.instance != null)
        {
            Soundmanager.instance.falling_block.Play();
        }
        killenamy.transform.position = block.transform.position;
        GameObject blockemision;
        if (Onbost)
        {
            blockemision = Bom1;
        }
        else
        {
            blockemision = Bom;
        }
        Instantiate(blockemision, block.transform.position, block.transform.rotation);
        Uimanager.instance.UpDateData(5, 0);
        ItemManager.Instance.ShowStarMove(block.gameObject.transform.position, 5, 0);
        Destroy(block);
        killenamy.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        killenamy.SetActive(false);
    }

    /// <summary>
    /// UpBlock only bumps while this is true and clears it itself; no code in this class sets it
    /// back.
    /// </summary>
    public bool alowblok = true;
    /// <summary>
    /// Bump: after a short wait, Playercheck gets the block and a y range from its height to 0.3
    /// above, and checkupblock is raised. killenamy is left active here.
    /// </summary>
    IEnumerator UpBlock(GameObject block)
    {
        amin3D.SetTrigger("nojump");
        if (alowblok)
        {
            if (Soundmanager.instance != null)
            {
                Soundmanager.instance.hitblock.Play();
            }
            yield return new WaitForSeconds(0.0075f);
            killenamy.transform.position = block.transform.position;
            killenamy.SetActive(true);
            alowblok = false;
            Playercheck.instance.block = block;
            Playercheck.instance.checktdmin = block.transform.position.y;
            Playercheck.instance.checktdmax = block.transform.position.y + 0.3f;
            Playercheck.checkupblock = true;

        }
    }

    /// <summary>
    /// Ignored while not playing, so the run animation cannot be changed during death or the goal
    /// walk.
    /// </summary>
    public void IsRun(bool isruning)
    {
            if (isplay)
                amin3D.SetBool("run", isruning);
    }

    /// <summary>
    /// Death: in isloack mode the gun is hidden and fires once more if powered up. The death
    /// position is recorded and the checkpoint flag updated, then physics and colliders are frozen
    /// and the root-motion death animation plays. DieNow finishes the sequence, and PlayOnWhachADS
    /// undoes these changes.
    /// </summary>
    public void OnDie()
    {
        if (ItemManager.isloack)
        {
            amingun.gameObject.SetActive(false);
            if (ItemManager.Instance.isbigmushroom || ItemManager.Instance.isbigmushroomfile)
            {
                amingun.GetComponent<GetBlock>().GetShot(spiterrotay.transform.localScale.x);
            }
        }

        positiondie = transform.position;
        showstardie.SetActive(true);
        isdie = true;
        onmovingbost = false;
        checjump = false;
        if (Soundmanager.instance != null)
            Soundmanager.instance.over.Play();
        Camerafolow.instance.GetViBer();
        ExitMuving();
        // Finds the checkpoint object again on each death; continued turns on once the player dies
        // at or past its x.
        if (transform.position.x >= GameObject.Find("SavePosition").gameObject.transform.position.x)
            continued = true;
        transform.FindChild("Player").gameObject.SetActive(false);
        isplay = false;
        _alowjump = false;
        amin3D.applyRootMotion = true;
        amin3D.SetBool("die", true);
        rb2d.velocity = Vector2.zero;
        rb2d.gravityScale = 0;
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        _alowjump = false;
        StartCoroutine(DieNow());
    }
	
	public Vector3 positiondie;
	public Vector3 positiondiegroud;
	
    /// <summary>
    /// After 0.5 seconds gravity returns with the colliders still off, and the camera stops
    /// following; one second later the UI death screen opens.
    /// </summary>
    private IEnumerator DieNow()
    {
	    
        yield return new WaitForSeconds(0.5f);
        ItemManager.showbox = false;
        _isjump = false;
        rb2d.velocity = Vector2.zero;
        rb2d.gravityScale = glavity;
        Camera.main.gameObject.GetComponent<Camerafolow>().enabled = false;
        yield return new WaitForSeconds(1f);
        Uimanager.instance.OnDie();
    }


    /// <summary>
    /// The last support below the player recorded by OnCollisionExit2D, used as the fallback revive
    /// spot.
    /// </summary>
    public GameObject backads;

    /// <summary>
    /// Revival: back at the death position, or 2.5 units above backads when showstardie is
    /// inactive. A -5000 force pulls the player down at once. The flags, colliders, gravity, camera
    /// follow and animation that OnDie changed are restored, and ItemManager gets timedelaydie = 3
    /// before its EnambeItemNotdie coroutine starts.
    /// </summary>
    public void PlayOnWhachADS()
    {
            transform.position = positiondie;
        if (!showstardie.active)
        {
            transform.position = new Vector3(backads.transform.position.x, backads.transform.position.y + 2.5f, backads.transform.position.z);
        }
        gameObject.transform.SetParent(null);
        rb2d.AddForce(new Vector2(0, -5000f));
        amin3D.SetTrigger("ads");
        isdie = false;
        amin3D.SetBool("die", false);
		transform.FindChild("Player").gameObject.SetActive(true);

		Camera.main.gameObject.GetComponent<Camerafolow>().enabled = true;
		showstardie.gameObject.SetActive(false);
        isplay = true;
        _alowjump = true;
        amin3D.applyRootMotion = false;
        // Root motion was on during the death animation, so the animator's object is put back at
        // its rest offset.
        amin3D.gameObject.transform.localPosition = new Vector3(0.033f, -0.52f, 0);
        rb2d.velocity = Vector2.zero;
        rb2d.gravityScale = glavity;
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
        ItemManager.Instance.timedelaydie = 3;
        ItemManager.Instance.StartCoroutine(ItemManager.Instance.EnambeItemNotdie());
    }
}
