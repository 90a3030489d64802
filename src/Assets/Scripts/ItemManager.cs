/*
 * Spawns pickup and reward effects and passes score and coin gains to Uimanager. The star and coin
 * spawns destroy their copies after one second, while the coroutines spread their work over time.
 * EnambeItemNotdie sets neverdie for timedelaydie seconds, clears it, and then tells PlayerMoving
 * to end the effect. Awake must run before any other script reads Instance.
 */
using System.Collections;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    public static ItemManager Instance;
    public static bool showbox;
    public bool isbigmushroom;
    public bool isbigmushroomfile;
    public bool neverdie;
    public float timedelaydie;
    public GameObject starmove, cointmove, effctcoin, itemnam, itemneverdie, diamond;

    public static bool isloack
    {
        get { return Soundmanager.ismaplock; }
    }

    void Awake()
    {
        Instance = this;
    }

    public void ShowStarMove(Vector3 position, int score, int coin = 0)
    {
        Destroy(Instantiate(starmove, position, Quaternion.identity), 1f);
        Uimanager.instance.UpDateData(score, coin);
    }

    public void ShowCointMove(Vector3 position)
    {
        Destroy(Instantiate(cointmove, position, Quaternion.identity), 1f);
        Uimanager.instance.UpDateData(0, 1);
    }

    public void Effctcoin(Vector3 position)
    {
        Destroy(Instantiate(effctcoin, position, Quaternion.identity), 1f);
    }

    /// <summary>
    /// Adds 10 coins ten times, 0.05 s apart, for 100 coins over about half a second; the caller
    /// must start it as a coroutine.
    /// </summary>
    public IEnumerator Get100Coint(Vector3 position)
    {
        for (int i = 0; i < 10; i++)
        {
            Effctcoin(position);
            Uimanager.instance.UpDateData(0, 10);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public IEnumerator Getdiamond(Vector3 position)
    {
        GameObject item = Instantiate(diamond, position, Quaternion.identity);
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.02f);
            // Each move waits 0.02 s first, so ten steps lift the diamond 0.5 units over about 0.2
            // s.
            item.transform.Translate(0, 0.05f, 0);
        }
    }

    public IEnumerator EnambeItemNotdie()
    {
        neverdie = true;
        yield return new WaitForSeconds(timedelaydie);
        neverdie = false;
        PlayerMoving.instance.NeverDie(false);
    }

    public void Getitemnam(Vector3 position)
    {
        GetItemMoving(itemnam, position);
    }

    public void GetitemNẻverdie(Vector3 position)
    {
        GetItemMoving(itemneverdie, position);
    }

    void GetItemMoving(GameObject item, Vector3 position)
    {
        // The item starts sliding right at 2 units a second, so its prefab needs a Rigidbody2D.
        Instantiate(item, position, Quaternion.identity).GetComponent<Rigidbody2D>().velocity = new Vector2(2, 0);
    }
}
