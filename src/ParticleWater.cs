using UnityEngine;

public class ParticleWater : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector2(PlayerMoving.instance.transform.position.x, PlayerMoving.instance.transform.position.y+0.2f);
    }
}
