/*
 * An empty MonoBehaviour; Level adds it, disabled, to the moving platform.
 */
using UnityEngine;

public class ScrollbarObject : MonoBehaviour
{
}
