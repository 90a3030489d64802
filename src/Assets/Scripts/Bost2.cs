/*
 * Runs a boss that walks with a fixed horizontal velocity, turns around when a line to taget
 * crosses the "title" layer, and leaps toward the player on a repeating timer. Damage arrives
 * through GetValueSlider, which lowers the health slider, shifts its fill colour toward red, and
 * starts a flicker during which both colliders are off and isactack is false. FixedUpdate sets the
 * velocity and Update clamps the height, while the DelayJump coroutine changes speed and velocity
 * between those calls.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bost2 : MonoBehaviour

{
    public enum Stylemoving {moving,jump,die};
    public Rigidbody2D rb2D;
    public GameObject Child;
    public float head;
    public Slider sliderr;
    float headdiv;
    GameObject Childspiter;
    public bool isactack;
    public Animator amin;
    public float speed;
    public float jump;
    public Stylemoving movingstyle;
    bool check;
    public Transform taget;
    Color cl=new Color();

    void Start()
    {
        head = 10;

        isactack = true;
        rb2D = GetComponent<Rigidbody2D>();
        movingstyle = Stylemoving.moving;
        sliderr = transform.FindChild("Canvas").transform.FindChild("Slider").gameObject.GetComponent<Slider>();
        cl = sliderr.gameObject.transform.FindChild("Fill Area").gameObject.transform.FindChild("Fill").gameObject.GetComponent<Image>().color;
        sliderr.maxValue = head;
        sliderr.value = head;
        // head is 10 at this point, so headdiv is 0.1, and each hit adds 0.1 red and removes 0.1
        // blue from the fill colour, whatever the damage amount.
        headdiv = 1 / head;
        head = 10;
        Childspiter = transform.FindChild("boss2").gameObject;
        StartCoroutine(DelayJump());
    }

    public void GetValueSlider(float slider)
    {
        StartCoroutine(Delay());
        sliderr.value -= slider;
        cl.r += headdiv;
        cl.b -= headdiv;
        sliderr.transform.FindChild("Fill Area").transform.FindChild("Fill").gameObject.GetComponent<Image>().color = cl;
    }

    IEnumerator Delay()
    {
        isactack = false;
        GetComponent<CircleCollider2D>().enabled = false;
        GetComponent<BoxCollider2D>().enabled = false;
        // 30 cycles of two 0.02 s waits give about 1.2 s of flicker with the colliders off.
        for (int i = 0; i < 30; i++)
        {
            GetComponent<CircleCollider2D>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(0.02f);
            Childspiter.GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(0.02f);
            Childspiter.GetComponent<SpriteRenderer>().enabled = true;
        }
        GetComponent<CircleCollider2D>().enabled = true;
        GetComponent<BoxCollider2D>().enabled = true;
        isactack = true;
        Childspiter.GetComponent<SpriteRenderer>().enabled = true;
    }

    void FixedUpdate()
    {
        check=Physics2D.Linecast(transform.position, taget.position, 1 << LayerMask.NameToLayer("title"));
        Debug.DrawRay(transform.position,(taget.position-transform.position),Color.red);
        if(check==true)
        {
            // This flips both the child's facing and the sign of speed, and it repeats on every
            // physics step while the line stays blocked.
            Child.transform.localScale = new Vector3(Child.transform.localScale.x * -1, Child.transform.localScale.y, Child.transform.localScale.z);
            speed = speed * -1; 
        }
        switch (movingstyle)
		{
		case Stylemoving.moving:
			rb2D.velocity=new Vector2(speed,rb2D.velocity.y);
			break;
		case Stylemoving.jump:
 			// Assigning the velocity to itself leaves the jump's motion to the physics engine.
 			rb2D.velocity= new Vector2(rb2D.velocity.x,rb2D.velocity.y);
			break;
		case Stylemoving.die:
 			
			break;
		}
    }

    void Update()
    {
        switch (movingstyle)
        {
            case Stylemoving.moving:
                transform.position = new Vector2(transform.position.x, Mathf.Clamp(transform.position.y, 1.88f, 10));
                break;
            case Stylemoving.jump:
              transform.position = new Vector2(transform.position.x, Mathf.Clamp(transform.position.y, 1.88f, 10));
                break;
            case Stylemoving.die:

                break;
        }
    }

    IEnumerator DelayJump()
    {
        // Each cycle is 4 s of walking, 0.5 s standing still for the jump animation, then the leap
        // and 1.3 s in the air before the coroutine restarts itself, about 5.8 s per round.
        yield return new WaitForSeconds(4);
        rb2D.velocity = Vector2.zero;
        float lastspeed = speed;
        speed = 0;
        amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.5f);
        speed = lastspeed;
        // movingstyle stays moving, so FixedUpdate keeps overwriting the x velocity with speed.
        // The sign of speed set here therefore decides the leap's horizontal direction, while jump
        // supplies the upward part.
        bool tagetleft = PlayerMoving.instance.gameObject.transform.position.x < this.transform.position.x;
        if (tagetleft == true)
        {
            Child.transform.localScale = new Vector3(1, 1, 1);
            rb2D.velocity = new Vector2(-jump, jump);
            speed = Mathf.Abs(speed);
            speed = speed*-1;
        }
        else
        {
            Child.transform.localScale = new Vector3(-1, 1, 1);
            rb2D.velocity = new Vector2(+jump, jump);
            speed = Mathf.Abs(speed);
            
        }

        yield return new WaitForSeconds(1.3f);

        amin.SetTrigger("run");
        StartCoroutine(DelayJump());


    }
    public void OnDie()
    {
        amin.SetTrigger("die");
    }
	void OnTriggerEnter2D(Collider2D collision)
	{
		if (collision.gameObject.tag == "Player") 
		{
			Debug.Log ("hggg");
		}
	}

    void OnTriggerExit2D(Collider2D collision)
    {
		if (isactack) 
		{
        	if(collision.gameObject.tag=="Player")
        	{
        	}
		}
    
    }

}
