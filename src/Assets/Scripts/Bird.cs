/*
 * Makes an object bob up and down between two heights fixed in Start: maxup above its starting y
 * and mindown below it. isdie starts true, so the object holds still until the delay coroutine
 * clears it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Bird : MonoBehaviour
{
    public bool isdie;
    public float maxup;
    public float mindown;
    Vector2 up;
    Vector2 down;
    Vector2 taget;
    public float speed;
    void Start()
    {
        isdie = true;
		up = new Vector2 (transform.position.x, transform.position.y + maxup);
		down = new Vector2 (transform.position.x, transform.position.y - mindown);
        StartCoroutine(delay());
        taget = up;
    }

    public IEnumerator delay()
    {
        // Random.Range with two int arguments excludes the upper bound, so the wait is 0 or 1
        // whole seconds, which staggers objects that start together.
        yield return new WaitForSeconds(Random.Range(0, 2));
        isdie = false;
    }


	void Update ()
    {
        if (!isdie)
        {
            transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, taget.y), speed * Time.deltaTime);
            if (transform.position.y == up.y)
            {
                taget = down;
            }
            if (transform.position.y == down.y)
            {
                taget = up;
            }
        }
	}
}
