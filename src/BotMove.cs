/*
 * Moves the object along x by speed every frame and bounces it between bounds around its starting
 * x. When a Player-tagged collider hits it, OnCollisionEnter sets the flag and x that make Update
 * force a leftward speed and destroy the object five units left of the hit.
 */
using System;
using UnityEngine;

[Serializable]
public class BotMove : MonoBehaviour
{
    public float speed;

    public int currentposx;

    public int areacovered;

    public bool evade;

    public int evadeposx;

    /// <summary>
    /// Truncates toward zero, so a start of 10.7 with areacovered 3 gives bounds of 7 and 13.
    /// </summary>
    public virtual void Start() => currentposx = (int)transform.position.x;

    public virtual void Update()
    {
        transform.position = new Vector3(transform.position.x + speed, transform.position.y, transform.position.z);
        if (!evade)
        {
            if (transform.position.x > currentposx + areacovered)
            {
                speed = -speed;
                transform.rotation = Quaternion.identity;
            }
            if (transform.position.x < currentposx - areacovered)
            {
                speed = -speed;
            }
        }
        if (evade)
        {
            speed = -0.1f;
            if (transform.position.x < evadeposx - 5)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.tag == "Player")
        {
            evade = true;
            evadeposx = (int)transform.position.x;
        }
    }
}
