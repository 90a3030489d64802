/*
 * An empty MonoBehaviour; Level adds it, disabled, to the dragon enemy.
 */
using UnityEngine;

public class Dragon : MonoBehaviour
{
}
