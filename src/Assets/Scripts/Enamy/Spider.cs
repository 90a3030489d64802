/*
 * Moves the spider back and forth between the "min" and "max" children of its parent. Each spider
 * starts after a random delay of 0 to 6 whole seconds.
 */
using UnityEngine;

public class Spider : MonoBehaviour {
  public float speed;
  Transform left;
  Transform right;
  Transform moveto;
  Animator amin;
  bool ismoving;
  // Use this for initialization
  void Start () {
    left = transform.parent.transform.FindChild("min").transform;
    right = transform.parent.transform.FindChild("max").transform;
    moveto = left;
    ismoving = false;
    Invoke("MV",Random.Range(0,7));
  }
  void MV() {
    ismoving = true;
  }
  // Update is called once per frame
  void Update () {
    if(ismoving) {
      transform.position = Vector2.MoveTowards(transform.position,moveto.position,speed*Time.deltaTime);
      // MoveTowards stops exactly on its target, so these position checks succeed when the spider
      // arrives and it turns toward the other end.
      if(transform.position == left.position) {
        moveto = right;
      }

      if(transform.position == right.position) {
        moveto = left;
      }
    }

  }
}
