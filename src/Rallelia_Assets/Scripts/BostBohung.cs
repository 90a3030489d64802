/*
 * Patrols an enemy between the parent's minleft and maxright children, flipping its own scale and
 * its first child's each time it reaches an end. Damage comes in through GetValueSlider, which
 * lowers the slider, moves the fill colour from blue toward red by 1/15 per hit, and blinks the
 * sprite for about 0.8 s.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class BostBohung : MonoBehaviour
{
    public float speed;
    private Transform left;
    private Transform right;
    private Transform moveto;
    private Animator amin;
    public GameObject bom;
    private Slider sliderr;
    public float head;
    float headdiv;
    public bool clap=true;
    Color cl = new Color();
    void Start()
    {
        left = transform.parent.transform.FindChild("minleft").transform;
        right = transform.parent.transform.FindChild("maxright").transform;
        sliderr = transform.FindChild("Canvas").transform.FindChild("Slider").gameObject.GetComponent<Slider>();
        cl = sliderr.gameObject.transform.FindChild("Fill Area").gameObject.transform.FindChild("Fill").gameObject.GetComponent<Image>().color;
        head = 15;
        sliderr.maxValue = head;
        sliderr.value = head;
        headdiv = 1 / head;
        moveto = left;
        head = 15;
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
        for (int i = 0; i < 8; i++)
        {

            yield return new WaitForSeconds(0.05f);
            GetComponent<SpriteRenderer>().enabled = false;
            yield return new WaitForSeconds(0.05f);
            GetComponent<SpriteRenderer>().enabled = true;
        }
        GetComponent<SpriteRenderer>().enabled = true;
    }

    void Update()
    {
        transform.position = Vector2.MoveTowards(transform.position, moveto.position, speed*Time.deltaTime);
        // With clap set, x is held between 3 units left of minleft and 0.3 units right of maxright
        // after each step.
        if (clap == true)
        {
            transform.position = new Vector2(Mathf.Clamp(transform.position.x,left.position.x-3,right.position.x+0.3f), transform.position.y);
        }
        // Unity's Vector3 equality tolerates tiny differences, so arrival registers once
        // MoveTowards reaches the end point.
        if (transform.position == left.position)
        {
            moveto = right;
            transform.localScale= new Vector3(-1,1,1);
            // The child's x scale is negated on every turn rather than set to a fixed value, so
            // its facing alternates from whatever it started with.
            transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.localScale.x * -1, transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.localScale.z);
        }
        if (transform.position == right.position)
        {
            moveto = left;
            transform.localScale = new Vector3(1, 1, 1);
            transform.GetChild(0).transform.localScale = new Vector3(transform.GetChild(0).transform.localScale.x * -1, transform.GetChild(0).transform.localScale.y, transform.GetChild(0).transform.localScale.z);
        }
        // While head is positive the height is clamped to between 1.88 and 10; at zero or below,
        // the first child is hidden instead.
        if(head>0)
        {

        transform.position = new Vector2( transform.position.x, Mathf.Clamp(transform.position.y, 1.88f, 10));
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
    }



}
