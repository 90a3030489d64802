/*
 * An empty MonoBehaviour; Level adds it, disabled, to the cactus base.
 */
using UnityEngine;

public class Cactus : MonoBehaviour
{
}
