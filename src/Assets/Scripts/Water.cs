/*
 * Holds the last awoken instance in a static; EnableMesh shows or hides its mesh.
 */
using UnityEngine;

public class Water : MonoBehaviour
{
    public static Water instance;

    void Awake()
    {
        instance = this;
    }

    public void EnableMesh(bool isshow)
    {
        GetComponent<MeshRenderer>().enabled = isshow;
    }
}
