/*
 * An empty MonoBehaviour; Level adds it, disabled, to the frog enemy.
 */
using UnityEngine;

public class FlogEnamy : MonoBehaviour
{
}
