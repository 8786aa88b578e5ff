/*
 * Keeps the camera a fixed x offset from the player and copies the player's y, but never lets the
 * camera go lower than ground. All tracking stops once the player's y is -9 or below.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraFollow : MonoBehaviour
{
    public Transform player;

    public int offset;

    public int upoffset;

    public int ground;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (player.position.y > -9)
        {
            transform.position = new Vector3(player.position.x + offset, transform.position.y, transform.position.z);
            if (transform.position.y >= ground)
            {
                transform.position = new Vector3(transform.position.x, player.position.y, transform.position.z);
            }
            if (transform.position.y <= upoffset)
            {
                transform.position = new Vector3(transform.position.x, player.position.y, transform.position.z);
            }
            // Runs after the y copies, so a player below ground leaves the camera at ground
            // instead of following it down.
            if (transform.position.y < ground)
            {
                transform.position = new Vector3(transform.position.x, ground, transform.position.z);
            }
        }
    }
}
