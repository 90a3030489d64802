/*
 * An empty MonoBehaviour; Level adds it, disabled, to the octopus enemy.
 */
using UnityEngine;

public class Octopus : MonoBehaviour
{
}
