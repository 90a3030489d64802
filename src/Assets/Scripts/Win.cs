/*
 * Once distin is nonzero, play has stopped and jumping is allowed, it flags the win once.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    public float distin;

    void Update()
    {
        if (distin != 0 && !PlayerMoving.isplay && PlayerMoving.instance._alowjump)
        {
            PlayerMoving.instance.iswin = true;
            enabled = false;
        }
    }
}
