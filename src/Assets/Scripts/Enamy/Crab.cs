/*
 * An empty MonoBehaviour; Level adds it, disabled, to the crab enemy.
 */
using UnityEngine;

public class Crab : MonoBehaviour
{
}
