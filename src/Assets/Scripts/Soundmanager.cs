/*
 * Keeps the game's audio in one object that survives scene loads: sources under its first child
 * are background tracks, and those under its second child are effects. Load rebuilds the two lists
 * from those children and applies saved volumes. SetMap first picks which of two alternative
 * background tracks sits under the first child, then triggers that rebuild. SetSoundBạkgroud plays
 * one background track by GameObject name, and the slider handlers change a list's volume and save
 * it to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Soundmanager : MonoBehaviour {
    AudioSource backgroupsound;
    /// <summary>
    /// Filled by Load from the second child's sources; its volume follows the saved mfx value.
    /// </summary>
    public List<AudioSource> audi = new List<AudioSource>();
    /// <summary>
    /// Filled by Load from the first child's sources; its volume follows the saved sfx value.
    /// </summary>
    public List<AudioSource> audibg = new List<AudioSource>();

    public AudioSource uiclic;
    public static Soundmanager instance;
    public AudioSource jump;
    public AudioSource killenamysaudo;
    public AudioSource over;
    public AudioSource coin;
    public AudioSource hitblock;
    public AudioSource mushroom_appear;
    public AudioSource mushroom_catch;
    public AudioSource falling_block;
    public AudioSource killed_by_bullet;
    public AudioSource pipe_enter;
    public AudioSource levelclear;
   public AudioSource flag_down;
    public AudioSource shot;
    public AudioSource high_score;
    public AudioSource brickhit;
    public AudioSource clouds_bonus;
    public AudioSource backgroupsoundwold1;
    /// <summary>
    /// True when the mapface preference is 1; it decides whether clouds_bonus or
    /// backgroupsoundwold1 serves as a background track.
    /// </summary>
    public static bool ismaplock;

    void Start () {
        if (!PlayerPrefs.HasKey("mapface"))
        {
            PlayerPrefs.SetInt("mapface", 1);
            PlayerPrefs.Save();
           
        }
        ismaplock = PlayerPrefs.GetInt("mapface") == 1 ? true : false;
        instance = this;
        DontDestroyOnLoad(gameObject);
        // Volume defaults must be saved before SetMap, because SetMap ends in Load, which reads
        // sfx and mfx to set every source's volume.
        if (!PlayerPrefs.HasKey("sfx"))
        {
            PlayerPrefs.SetFloat("sfx", 0.2f);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("mfx"))
        {
            PlayerPrefs.SetFloat("mfx", 1f);
            PlayerPrefs.Save();
        }
       
             
        SetMap(ismaplock);
        // Only the scene named Main starts its music here; other scenes get no background track
        // started by Start.
        if (Application.loadedLevelName == "Main") {
            
            SetSoundBạkgroud("backgrod");
        }
        else
        {
        }
    }
    private void Load()
    {
        audibg.Clear();
        audi.Clear();
        foreach (Transform child in transform.GetChild(1).transform)
        {
            audi.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in transform.GetChild(0).transform)
        {
            audibg.Add(child.GetComponent<AudioSource>());
        }
        SetSoundStart();
    }
    public void SetMap(bool ison)
    {
        PlayerPrefs.SetInt("mapface", ison ? 1 : 2);
        PlayerPrefs.Save();
        ismaplock = ison;
        if (ison)
        {
            clouds_bonus.gameObject.SetActive(true);
            backgroupsoundwold1.gameObject.SetActive(false);
            // Reparenting decides membership: Load only collects sources under the first child, so
            // the detached track drops out of audibg.
            clouds_bonus.transform.SetParent( transform.GetChild(0).transform);
            backgroupsoundwold1.transform.SetParent(null);
        }
        else
        {
            clouds_bonus.gameObject.SetActive(false);
            backgroupsoundwold1.gameObject.SetActive(true);
            backgroupsoundwold1.transform.SetParent(transform.GetChild(0).transform);
            clouds_bonus.transform.SetParent(null);
        }
        Load();
    }
    public void Loadingleveagain()
    {
        // The scene name after its first two characters must be all digits, or int.Parse throws;
        // for example a suffix of 15 plays backgrod and 20 plays castle_music, while ids above 30
        // change nothing.
        int id = int.Parse(Application.loadedLevelName.Substring(2));
        if (id <= 30)
        {
            if (id < 10 || (id > 10 && id < 20) || (id > 20 && id < 30))
            {
                SetSoundBạkgroud("backgrod");
            }
            else if (id == 10 || id == 20 || id == 30)
            {
                SetSoundBạkgroud("castle_music");
           }
        }
       
    }

    public void SetSoundBạkgroud(string namesound)
    {

        for (int i = 0; i < audibg.Count; i++)
        {
            // Matching is by GameObject name, and every other background source is deactivated, so
            // an unknown name silences all of them.
            if(audibg[i].gameObject.name == namesound)
            {
                audibg[i].gameObject.SetActive(true);
                audibg[i].Play();
            }
            else
            {
                
                audibg[i].gameObject.SetActive(false);
            }
        }
    }
    public void UiClic()
    {
        uiclic.Play();
    }
    private void SetSoundStart()
    {
        for (int i = 0; i < audi.Count; i++)
        {
            audi[i].volume = PlayerPrefs.GetFloat("mfx");
        }
        for (int i = 0; i < audibg.Count; i++)
        {
            audibg[i].volume = PlayerPrefs.GetFloat("sfx");
        }
    }
    /// <summary>
    /// The slider value goes straight to every background source and is saved under sfx, which Load
    /// reapplies on the next rebuild.
    /// </summary>
    public void SetdataSoundsfx(Slider getvavue)
    {
        for (int i = 0; i < audibg.Count; i++)
        {
            audibg[i].volume = getvavue.value;
        }
        PlayerPrefs.SetFloat("sfx", getvavue.value);
        PlayerPrefs.Save();
    }
    public void SetdataSoundmfx(Slider getvavue)
    {
        for (int i = 0; i < audi.Count; i++)
        {
            audi[i].volume = getvavue.value;
        }
        PlayerPrefs.SetFloat("mfx", getvavue.value);
        PlayerPrefs.Save();
    }
}
