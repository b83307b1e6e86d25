/*
 * Ground sensor: when its trigger meets a "Suelo" collider and a living player exists, it tells
 * the player that it has landed.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour
{
    private PlayerController _player;

    void Awake()
    {
        // The player is found in Awake so that it is ready before any trigger fires.
        if(FindObjectOfType(typeof(PlayerController)) as PlayerController)
        {
            _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Suelo" && _player && !_player.DevuelveMuerto())
        {
            _player.AsignaGrounded();
        }
    }


}
