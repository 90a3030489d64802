/*
 * Holds what a block carries. HideAnimation clears all three item flags, leaving coin as it is,
 * and stops the Animator; HideAnimationmoritem fires the getitem trigger instead;
 * ShowBoxItemInvisible makes the sprite visible.
 */
using UnityEngine;

public class ItemBlock : MonoBehaviour
{
    public bool haveitem;
    public bool itembig;
    public bool neverdie;
    public int coin;

    public void HideAnimation()
    {
        haveitem = false;
        itembig = false;
        neverdie = false;
        GetComponent<Animator>().enabled = false;
    }

    public void HideAnimationmoritem()
    {
        GetComponent<Animator>().SetTrigger("getitem");
    }

    public void ShowBoxItemInvisible()
    {
        GetComponent<SpriteRenderer>().enabled = true;
    }
}
