/*
 * Spawns blockgun here, with its x scale set to direction, so a negative value mirrors it.
 */
using UnityEngine;

public class GetBlock : MonoBehaviour
{
    public GameObject blockgun;

    public void GetShot(float direction)
    {
        GameObject shot = Instantiate(blockgun, transform.position, Quaternion.identity);
        shot.transform.localScale = new Vector3(direction, 1, 1);
    }
}
