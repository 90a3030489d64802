/*
 * While snap is set, saves a PNG screenshot named by frame count every two seconds into a folder
 * created at start.
 */
using UnityEngine;
using System.IO;

public class Cmh : MonoBehaviour {
    public string folder = "ScreenshotFolder";
    public int frameRate = 1;
    public bool snap;
    float timecheck;

    void Start()
    {
        Directory.CreateDirectory(folder);
    }

    void Update()
    {
        if (snap)
        {
            timecheck += Time.deltaTime;
            if(timecheck >= 2)
            {
                timecheck = 0;
                // Frame 42 becomes "0042 shot.png".
                string name = string.Format("{0}/{1:D04} shot.png", folder, Time.frameCount);
                Application.CaptureScreenshot(name);
            }
        }
       
    }
}
