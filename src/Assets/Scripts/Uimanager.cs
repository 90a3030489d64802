/*
 * Holds the level's score and coin totals and drives the UI Animator. Start marks play as running
 * and, when a Soundmanager exists, has it reload for the level. UpDateData only adds to the
 * totals, so negative values subtract. Win shows the win panel and plays the clear sound, then
 * ends at once.
 */
using System.Collections;
using UnityEngine;

public class Uimanager : MonoBehaviour
{
    public static Uimanager instance;
    public int enmylength;
    public int nowenmylength;
    public int nowcoinlenth;
    public int score;
    public int coins;
    public GameObject panelwin;

    public static bool isplay
    {
        get { return PlayerMoving.isplay; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        PlayerMoving.isplay = true;
        if (Soundmanager.instance != null)
            Soundmanager.instance.Loadingleveagain();
    }

    public void UpDateData(int addscore, int addcoin)
    {
        score += addscore;
        coins += addcoin;
    }

    public void SetAxButont(int style)
    {
        GetComponent<Animator>().SetInteger("axbutont", style);
    }

    public void OnDie()
    {
        GetComponent<Animator>().SetInteger("diead", 1);
    }

    public IEnumerator Win()
    {
        panelwin.SetActive(true);
        if (Soundmanager.instance != null)
            Soundmanager.instance.levelclear.Play();
        yield break;
    }
}
