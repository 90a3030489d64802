/*
 * Moves the main camera along the x axis after the player and drives the scenery tied to it.
 * LateUpdate picks one of two modes. One is an intro pan from the level's flag back to the player,
 * used when ItemManager.isloack is set. The other is MainMap, which follows forward, scrolls the
 * background texture, holds a fixed boss view and eases toward the win target after a boss dies. A
 * random shake from GetViBer is added each frame and removed the next, so it never shifts the
 * camera for good.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camerafolow : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach the camera in their Start.
    /// </summary>
    public static Camerafolow instance;
    Transform tagetfolow;
    public Transform point;
    public bool inbosst;
    /// <summary>
    /// Fixed camera position used while inbosst is set and play is running.
    /// </summary>
    Vector3 bost = new Vector3(-.28f, 3.41f, -10);
    public bool Onbarie;
    public bool inbosstbig;
    Material mt;
    public GameObject Backgroud;
    public float speedBackGroud;
    public Animator Aminwater;
    Material newMat;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        Onbarie = false;
        // Quadbackgrod must be active at scene start, because GameObject.Find skips inactive
        // objects. It stays hidden until FlowBackGroudBost shows it.
        back = GameObject.Find("Quadbackgrod").gameObject;
        back.SetActive(false);
        inbosst = false;
        inbosstbig = false;
        tagetfolow = PlayerMoving.instance.gameObject.transform;
        flolow = tagetfolow.position.x;
        Loadbbg();
        transform.position = new Vector3(point.position.x,transform.position.y,transform.position.z);
        if (ItemManager.isloack)
        {
            StartCoroutine(SettingMApClone());
        }
    }
   IEnumerator SettingMApClone()
    {
        delayfolowplayer = true;
      
        // The camera jumps 5 units right of Map1's flag_stand and hides both children. After 2
        // seconds, statmovingcamera lets CloneMap start panning back.
        transform.position =new Vector3(GameObject.Find("Map1").transform.FindChild("flag_stand").transform.position.x + 5,transform.position.y,transform.position.z);
        transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        statmovingcamera = true;
    }
    public void Loadbbg()
    {
        // The level number is read from the scene name after its first two characters, and
        // int.Parse throws if that rest is not an integer. A name such as "Lv35" gives 35, which
        // selects loading_img 1. Above 200 no branch runs and newMat keeps its earlier value.
        int level = int.Parse(Application.loadedLevelName.Substring(2));
        if (level <= 20)
        {
            newMat = Resources.Load("materialbackground/loading_img", typeof(Material)) as Material;
        }else
        if (level<=40)
        {
            newMat = Resources.Load("materialbackground/loading_img 1", typeof(Material)) as Material;
        }else
        if (level <= 200)
        {
            newMat = Resources.Load("materialbackground/loading_img 2", typeof(Material)) as Material;
        }
        Backgroud.gameObject.GetComponent<MeshRenderer>().material = newMat;
    }
    public void LoadBgName(string namebg)
    {
       
        newMat = Resources.Load("materialbackground/" + namebg, typeof(Material)) as Material;
        Backgroud.gameObject.GetComponent<MeshRenderer>().material = newMat;
    }
    GameObject back;
    public GameObject folow;
    /// <summary>
    /// Shows the extra backdrop, parented to the camera so it moves with it, and makes the
    /// treedowitem object the limit checked in MainMap. The argument is not used.
    /// </summary>
    public void FlowBackGroudBost(GameObject b)
    {
        
        back.SetActive(true);
        back.GetComponent<Animator>().enabled = false;
        back.transform.SetParent(this.transform);
        folow = GameObject.FindGameObjectWithTag("treedowitem");
        FolowOnBost = true;
        inbosstbig = true;
    }
    /// <summary>
    /// FolowOnBost is left as it was, so the treedowitem limit keeps applying after this.
    /// </summary>
    public void OuretBost()
    {
        back.SetActive(false);
        back.GetComponent<Animator>().enabled = false;
        inbosstbig = false;
    }
    float flolow;
    public bool FolowOnBost;
    public GameObject objiectcheck;
    public float min;
    /// <summary>
    /// LateUpdate runs after every Update, so the camera reads the player's position after this
    /// frame's move.
    /// </summary>
    private void LateUpdate()
    {

        if (delayfolowplayer)
        {
            CloneMap();
        }
        else
        {
            MainMap();
        }
    }
    void MainMap()
    {
        // Removes last frame's shake offset before any follow logic, so shakes never build up in
        // the real position.
        transform.position -= shook;
        if (!inbosst)
        {
            // The camera catches up only when the player is to its right, so it never scrolls
            // back. Onbarie forces a snap to the player's x in either direction.
            if (tagetfolow.transform.position.x > transform.position.x || Onbarie)
            {
                Aminwater.speed = .6f;
                // With a boss limit set, following stops once the camera is within 5 units of the
                // treedowitem object. From then on, ShowObject's box collider is turned off each
                // frame.
                if (FolowOnBost)
                {
                    if (this.transform.position.x < folow.transform.position.x - 5)
                    {
                        transform.position = new Vector3(tagetfolow.position.x, transform.position.y, transform.position.z);
                        back.GetComponent<Animator>().enabled = false;
                    }
                    else
                    {
                        ShowObject.instance.GetComponent<BoxCollider2D>().enabled = false;
                    }

                }
                else
                {
                    transform.position = new Vector3(tagetfolow.position.x, transform.position.y, transform.position.z);
                }
                if (inbosstbig)
                {
                    if (this.transform.position.x < folow.transform.position.x - 5)
                    {
                        back.GetComponent<Animator>().enabled = true;
                    }
                }
                else
                {
                    if (!Onbarie)
                    {
                        // min accumulates the offset, so the background scrolls only while the
                        // camera advances. For example, a speedBackGroud of 0.3 moves the texture
                        // 0.3 UV units per second of forward travel.
                        min += speedBackGroud * Time.deltaTime;
                        Backgroud.gameObject.GetComponent<MeshRenderer>().material.mainTextureOffset = new Vector2(min, 0);
                    }

                }
            }
            else
            {
                Aminwater.speed = .2f;
                if (inbosstbig)
                {
                    back.GetComponent<Animator>().enabled = false;
                }
            }
        }
        else
        {
            if (PlayerMoving.isplay)
            {
                transform.position = bost;
            }
            else
            {
                if (PlayerMoving.instance.iswin)
                {
                    // Eases x toward one unit left of targetwin, closing a 2.5 * deltaTime share
                    // of the gap each frame, which is about 4% per frame at 60 fps.
                    transform.position = Vector3.Lerp(transform.position, new Vector3(PlayerMoving.instance.targetwin.position.x - 1, transform.position.y, transform.position.z), 2.5f * Time.deltaTime);

                }
            }
        }
         // The new offset is stored in shook so the next frame subtracts it first.
         shook = new Vector3(shakex, shakey, 0);
         transform.position = new Vector3(transform.position.x + shakex, transform.position.y + shakey, transform.position.z);
    }
    bool delayfolowplayer;
    bool statmovingcamera;
    float move =5;
    void CloneMap()
    {
        if (statmovingcamera)
        {
            if (transform.position.x >= tagetfolow.transform.position.x)
            {
                // The pan accelerates: move grows by 2 before each use, so from 5 the first frame
                // moves 7 * deltaTime units left and the next 9 * deltaTime. move is never reset.
                move += 2f;
                transform.Translate(-move* Time.deltaTime, 0, 0);
            }
            else
            {
                // Once the camera is past the player, the hidden children return and LateUpdate
                // switches to MainMap for good.
                statmovingcamera = false;
                transform.GetChild(1).gameObject.SetActive(true);
                transform.GetChild(0).gameObject.SetActive(true);
                delayfolowplayer = false;
            }
        }
    }
    /// <summary>
    /// Vibrates the device and then ten times sets a random offset of up to 0.05 in each axis,
    /// about 0.012 seconds apart but at least one frame each. It clears the offset at the end;
    /// MainMap applies the values.
    /// </summary>
    IEnumerator DelayVider()
    {

        Handheld.Vibrate();
        for(int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.012f); 
            shakex = Random.Range(-0.05f, 0.05f);
            shakey = Random.Range(-0.05f, 0.05f);
         
        }
        shakex = 0;
        shakey = 0;
    }
    float shakex, shakey;
    Vector3 shook;
    int valueget;
    int stt;
    public void GetViBer()
    {
        StartCoroutine(DelayVider());
    }
   
}
