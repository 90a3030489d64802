/*
 * An empty MonoBehaviour; Level adds it to the spikes, left enabled.
 */
using UnityEngine;

public class Hedgehog : MonoBehaviour
{
}
