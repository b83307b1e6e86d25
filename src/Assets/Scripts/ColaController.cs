/*
 * While the player is alive and not paused, sets this tail's vertical scale each frame to a tenth
 * of its parent body's vertical speed.
 */
using UnityEngine;

public class ColaController : MonoBehaviour
{
    private PlayerController _player;
    private Rigidbody2D _rb2d;

    void Start()
    {
        if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
        {
            _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        }
        // The speed comes from the parent's Rigidbody2D, not from the player found by the lookup.
        _rb2d = transform.parent.gameObject.GetComponent<Rigidbody2D>();
    }

    void Update()
    {
        if (_player && !_player.DevuelveMuerto() && !_player.DevuelvePausado())
        {
            // Example: a vertical velocity of -15 gives a y scale of -1.5, which also flips the
            // tail.
            transform.localScale = new Vector3(transform.localScale.x, _rb2d.velocity.y / 10, transform.localScale.z);
        }
    }


}
