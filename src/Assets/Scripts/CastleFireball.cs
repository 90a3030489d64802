/*
 * Turns on the object's first child; it expects at least one child.
 */
using UnityEngine;

public class CastleFireball : MonoBehaviour
{
    public void ShowPatical()
    {
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
