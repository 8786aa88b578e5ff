/*
 * Reads the saved "WhichLevel" preference at startup, maps the values 1 through 9 to scene names,
 * and loads that scene at once.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadThisLevel : MonoBehaviour
{
    public int whichLevToLoad;

    public string loading;

    public virtual void Start()
    {
        // Returns 1 when the key has never been saved.
        whichLevToLoad = PlayerPrefs.GetInt("WhichLevel", 1);
        // These checks are independent and at most one matches, so a value outside 1 to 9 leaves
        // loading as it was before Start.
        if (whichLevToLoad == 1)
        {
            loading = "Alice";
        }
        if (whichLevToLoad == 2)
        {
            loading = "Ben";
        }
        if (whichLevToLoad == 3)
        {
            loading = "Cindy";
        }
        if (whichLevToLoad == 4)
        {
            loading = "Derek";
        }
        if (whichLevToLoad == 5)
        {
            loading = "Emma";
        }
        if (whichLevToLoad == 6)
        {
            loading = "Flynn";
        }
        if (whichLevToLoad == 7)
        {
            loading = "Gail";
        }
        if (whichLevToLoad == 8)
        {
            loading = "Harry";
        }
        if (whichLevToLoad == 9)
        {
            loading = "Ivy";
        }
        Application.LoadLevel(string.Empty + loading);
    }

    public virtual void Update()
    {
    }
}
