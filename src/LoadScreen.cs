/*
 * Draws loadArt over the whole screen and requests the scene named levelLoadName on every OnGUI
 * pass.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadScreen : MonoBehaviour
{
    public Texture loadArt;

    public string levelLoadName;

    public virtual void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadArt);
        Application.LoadLevel(string.Empty + levelLoadName);
    }

    public virtual void Update()
    {
    }
}
