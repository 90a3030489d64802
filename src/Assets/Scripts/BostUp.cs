/*
 * Shows or hides its own game object, as GetDeLay's flag says.
 */
using UnityEngine;

public class BostUp : MonoBehaviour
{
    public void GetDeLay(bool isshow)
    {
        gameObject.SetActive(isshow);
    }
}
