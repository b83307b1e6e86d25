/*
 * Moves and animates a face overlay from the player's physics state. Each physics step, while the
 * player is alive and the level is not finished, it passes vertical speed, gravity scale and
 * invincibility to the Animator, then shifts the face by a tenth of the player's velocity, clamped
 * to a small square. After the level is completed, and only once AsignarCaraNivelCompletado(true)
 * has been called, it centres the face a single time and sets the Animator's completion flag.
 */
using UnityEngine;

public class CaraController : MonoBehaviour
{
    private Animator anim;
    private PlayerController _player;

    private float angle;

    /// <summary>
    /// Latch that keeps the completion reset from running more than once.
    /// </summary>
    private bool animacionNivelCompletado;

    /// <summary>
    /// Set from outside through AsignarCaraNivelCompletado; the completion animation waits until
    /// this is true.
    /// </summary>
    private bool ponerCaraNivelCompletado;

    void Start()
    {
        anim = GetComponent<Animator>();
        // The player is looked up once at start. If none exists, _player stays null and the
        // tracking block below is skipped.
        if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
        {
            _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        }
    }

    void FixedUpdate()
    {

        if (_player && !_player.DevuelveMuerto() && !_player.DevuelveNivelCompletado())
        {
            anim.SetFloat("Speed Y", _player.GetComponent<Rigidbody2D>().velocity.y);
            anim.SetFloat("Gravedad", _player.GetComponent<Rigidbody2D>().gravityScale);
            anim.SetBool("Invencible", _player.DevuelveInvencible());

            // Example: a velocity of (6, -2) gives a local offset of (0.6, -0.2), and the x clamp
            // below then reduces x to 0.4.
            transform.localPosition = new Vector3(_player.GetComponent<Rigidbody2D>().velocity.x / 10, _player.GetComponent<Rigidbody2D>().velocity.y / 10, transform.localPosition.z);

            // Each axis is clamped on its own to [-0.4, 0.4], so the face always stays within a
            // square around its parent.
            float limiteCara = 0.4f;
            if (transform.localPosition.x < -limiteCara)
            {
                transform.localPosition = new Vector3(-limiteCara, transform.localPosition.y, transform.localPosition.z);
            }
            if (transform.localPosition.x > limiteCara)
            {
                transform.localPosition = new Vector3(limiteCara, transform.localPosition.y, transform.localPosition.z);
            }

            if (transform.localPosition.y < -limiteCara)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, -limiteCara, transform.localPosition.z);
            }
            if (transform.localPosition.y > limiteCara)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, limiteCara, transform.localPosition.z);
            }
        }

        if(_player.DevuelveNivelCompletado() && ponerCaraNivelCompletado && !animacionNivelCompletado)
        {
            animacionNivelCompletado = true;
            transform.localPosition = new Vector3(0, 0, 0);
            anim.SetBool("nivelCompletado", true);
        }
        
    }

    public void AsignarCaraNivelCompletado(bool valor)
    {
        ponerCaraNivelCompletado = valor;
    }
    
}
