/*
 * A MonoBehaviour holding one public flag, down, and no methods.
 */
using UnityEngine;

public class Cannon : MonoBehaviour
{
    public bool down;
}
