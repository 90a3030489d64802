/*
 * Declares an empty MonoBehaviour with no fields or methods at all.
 */
using UnityEngine;

public class Updown : MonoBehaviour
{
}
