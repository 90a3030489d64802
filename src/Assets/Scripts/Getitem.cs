/*
 * Holds the last awoken instance in a static. OnEnableefct shows the first child for half a
 * second, and an Invoke of OffEfct hides it again.
 */
using UnityEngine;

public class Getitem : MonoBehaviour
{
    public static Getitem instance;

    void Awake()
    {
        instance = this;
    }

    public void OnEnableefct()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        Invoke("OffEfct", 0.5f);
    }

    void OffEfct()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }
}
