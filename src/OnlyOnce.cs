/*
 * Shows the onetime texture as a borderless button until its first click, after which onetimecheck
 * stays 1 and nothing more is drawn.
 */
using System;
using UnityEngine;

[Serializable]
public class OnlyOnce : MonoBehaviour
{
    public Texture onetime;

    public int onetimecheck;

    public GUIStyle noStyle;

    public virtual void Start() => onetimecheck = 0;

    public virtual void OnGUI()
    {
        if (onetimecheck == 0)
        {
            // The rect starts at (30, 30) but has full screen size, so it runs past the right and
            // bottom edges.
            if (GUI.Button(new Rect(30, 30, Screen.width, Screen.height), onetime, noStyle))
            {
                onetimecheck = 1;
            }
        }
    }
}
