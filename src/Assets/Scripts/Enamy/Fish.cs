/*
 * An empty MonoBehaviour; Level adds it, disabled, to the fish enemy.
 */
using UnityEngine;

public class Fish : MonoBehaviour
{
}
