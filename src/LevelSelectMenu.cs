/*
 * Draws a three-by-three grid of 100-pixel immediate-mode buttons, each loading the scene named
 * "WL" plus its label. It quits the application while Escape is held.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectMenu : MonoBehaviour
{
    public virtual void OnGUI()
    {
        // OnGUI can run several times per frame, so this key check repeats for each GUI event.
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
        // Columns step 100 pixels in x per level number and rows 100 pixels in y per world, so the
        // button "2.3" sits at (200, 100).
        if (GUI.Button(new Rect(0, 0, 100, 100), "1.1"))
        {
            Application.LoadLevel("WL1.1");
        }
        if (GUI.Button(new Rect(100, 0, 100, 100), "1.2"))
        {
            Application.LoadLevel("WL1.2");
        }
        if (GUI.Button(new Rect(200, 0, 100, 100), "1.3"))
        {
            Application.LoadLevel("WL1.3");
        }
        if (GUI.Button(new Rect(0, 100, 100, 100), "2.1"))
        {
            Application.LoadLevel("WL2.1");
        }
        if (GUI.Button(new Rect(100, 100, 100, 100), "2.2"))
        {
            Application.LoadLevel("WL2.2");
        }
        if (GUI.Button(new Rect(200, 100, 100, 100), "2.3"))
        {
            Application.LoadLevel("WL2.3");
        }
        if (GUI.Button(new Rect(0, 200, 100, 100), "3.1"))
        {
            Application.LoadLevel("WL3.1");
        }
        if (GUI.Button(new Rect(100, 200, 100, 100), "3.2"))
        {
            Application.LoadLevel("WL3.2");
        }
        if (GUI.Button(new Rect(200, 200, 100, 100), "3.3"))
        {
            Application.LoadLevel("WL3.3");
        }
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
