/*
 * A snail enemy with three states: walking, hiding in its shell, and sliding fast as a kicked
 * shell. Die() moves between the states when the snail is hit. DelayShowSnail brings a shell back
 * to walking if nothing happens to it. FixedUpdate moves the snail according to its state.
 * OnTriggerEnter2D handles its own death, turns it around at obstacles, and lets a sliding shell
 * knock out other enemies.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class SnailEnamy : MonoBehaviour {

  public GameObject killenamyefct;
  public enum StyleSnail {
    moving,
    idie,
    muvingspeed
  }
  public StyleSnail styleSnail;
  public float speed;
  public bool ismuving;
  float chekstay;
  float scale;
  bool isdie;
  bool check;
  public Transform taget;
  public bool call;
  // Use this for initialization
  void Start() {
    // Each snail adds one to the enemy count in Uimanager when it starts.
    call = true;
    styleSnail = StyleSnail.moving;
    chekstay = 0;
    isdie = true;
    ismuving = true;
    Uimanager.instance.enmylength++;
  }
  /// <summary>
  /// Maps the state to a number: 0 for moving, 1 for idie, 2 for muvingspeed. The 100 is returned
  /// only for a value outside these three.
  /// </summary>
  public int CheckStyle() {
    switch (styleSnail) {
      case StyleSnail.moving:
        return 0;
      case StyleSnail.idie:
        return 1;
      case StyleSnail.muvingspeed:
        return 2;
    }
    return 100;
  }
  void FixedUpdate() {
    if (Uimanager.isplay) {
      switch (styleSnail) {
        case StyleSnail.moving:
          Moving(speed);
          break;
        case StyleSnail.idie:
          break;
        case StyleSnail.muvingspeed:
          // A kicked shell moves ten times faster than a walking snail, so a speed of 1 slides at
          // 10 units per second.
          Moving(speed * 10);
          break;
      }


    }
  }
  void Moving(float speedd) {
    transform.Translate(speedd * Time.deltaTime, 0, 0);


    // The turn-around check runs only while walking. A sliding shell changes direction only
    // through OnTriggerEnter2D.
    if (styleSnail != StyleSnail.muvingspeed && isdie) {
      // A Linecast from the snail to taget that finds nothing on the "title" layer means no ground
      // lies ahead, so the snail flips to face back.
      check = Physics2D.Linecast(transform.position, taget.position, 1 << LayerMask.NameToLayer("title"));
      if (!check) {
        transform.localScale = new Vector3(transform.localScale.x * -1, 1, 1);
      }
    }
  }
  public void Die() {
    GetComponent<Rigidbody2D>().velocity = Vector2.zero;
    // A stomp on a walker makes it a shell, and a stomp on a shell kicks it. A stomp on a sliding
    // shell stops it again.
    switch (styleSnail) {
      case StyleSnail.moving:
        styleSnail = StyleSnail.idie;
        GetComponent<Animator>().SetBool("issnail", true);
        StartCoroutine(DelayShowSnail());
        break;
      case StyleSnail.idie:
        // The shell faces away from the player: scale x is 1 when the player is to its left and -1
        // otherwise.
        if (PlayerMoving.instance.gameObject.transform.position.x < transform.position.x) {
          transform.localScale = new Vector3(1, 1, 1);
        }
        else {
          transform.localScale = new Vector3(-1, 1, 1);
        }
        styleSnail = StyleSnail.muvingspeed;
        StopCoroutine(DelayShowSnail());
        break;
      case StyleSnail.muvingspeed:
        styleSnail = StyleSnail.idie;
        GetComponent<Animator>().SetBool("issnail", true);
        StartCoroutine(DelayShowSnail());
        break;
    }
  }
  IEnumerator DelayShowSnail() {
    // The shell waits up to 50 ticks of 0.1 s, about 5 seconds. It stops waiting early if it gets
    // kicked.
    for (int i = 0; i < 50; i++) {
      yield return new WaitForSeconds(0.1f);
      if (styleSnail == StyleSnail.muvingspeed) {
        break;
      }
    }
    // The snail walks again only if it is still a resting shell when the wait ends.
    if (styleSnail == StyleSnail.idie) {
      styleSnail = StyleSnail.moving;
      GetComponent<Animator>().SetBool("issnail", false);
    }
  }
  void Diee() {
    // Turns the snail off and lets it drop: no script, no colliders, gravity 2 and a push of (2,
    // 6). Then 100 is added through UpDateData.
    gameObject.GetComponent<SnailEnamy>().enabled = false;
    gameObject.GetComponent<BoxCollider2D>().enabled = false;
    gameObject.GetComponent<CircleCollider2D>().enabled = false;
    gameObject.GetComponent<Rigidbody2D>().gravityScale = 2;
    gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(2, 6);
    Uimanager.instance.UpDateData(100, 0);
  }
  void OnTriggerEnter2D(Collider2D other) {
    // The component is turned into a bool, so isrb is true only when the other object has a
    // Rigidbody2D.
    bool isrb = other.gameObject.GetComponent<Rigidbody2D>();
    if (other.gameObject.tag == "blockkillenamy") {
      Diee();
    }

    if (other.gameObject.tag == "chong" && styleSnail == StyleSnail.idie) {
      Diee();
    }
    if (other.gameObject.tag == "cactus" && styleSnail == StyleSnail.muvingspeed) {
      Destroy(other.gameObject);
    }
    // Touching any object that doesn't carry one of these tags turns the snail around. The one
    // exception is a sliding shell hitting another enemy, which leaves through the return below
    // before the flip.
    if (other.gameObject.tag != "Player" && other.gameObject.tag != "mushroom" && other.gameObject.tag != "jellyfish" && other.gameObject.tag != "checkmv" && other.gameObject.tag != "sowanimation")
    {
      if (other.gameObject.tag == "frog" || other.gameObject.tag == "snail" || other.gameObject.tag == "saudo")
      {
        if (styleSnail == StyleSnail.muvingspeed && isrb)
        {
          GameObject fx = Instantiate(killenamyefct, other.transform.position, Quaternion.identity);
          Destroy(fx, 2f);
          // The other enemy is knocked out the same way Diee does it, but with a push of (6, 6),
          // and the kill is counted in nowenmylength.
          Uimanager.instance.nowenmylength++;
          if (other.gameObject.tag == "saudo")
          {
            other.gameObject.GetComponent<BugsEnamy>().enabled = false;
          }
          if (other.gameObject.tag == "frog")
          {
            other.gameObject.GetComponent<FlogEnamy>().enabled = false;
          }
          if (other.gameObject.tag == "snail")
          {
            other.gameObject.GetComponent<SnailEnamy>().enabled = false;
          }
          other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
          other.gameObject.GetComponent<CircleCollider2D>().enabled = false;
          other.gameObject.GetComponent<Rigidbody2D>().gravityScale = 2;
          other.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 6);
          ItemManager.Instance.ShowStarMove(other.gameObject.transform.position, 100, 0);
          return;
        }
      }
      transform.localScale = new Vector3(transform.localScale.x * -1, 1, 1);
    }
  }
  public void Again() {
    StartCoroutine(CallAgain());
  }
  /// <summary>
  /// Sets call to false for 0.1 s, then back to true.
  /// </summary>
  public IEnumerator CallAgain() {
    call = false;
    yield return new WaitForSeconds(0.1f);
    call = true;
  }
}
