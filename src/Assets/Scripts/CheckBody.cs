/*
 * Handles trigger contacts on the player's body. Hazard tags kill the player unless the player is
 * invincible, and "Limites" kills even when invincible. A touched "Estrella" is frozen, snapped to
 * its parent and enlarged before the player turns invincible, and a "Tuberia" marks the level as
 * completed.
 */
using UnityEngine;

public class CheckBody : MonoBehaviour
{
    private PlayerController _player;

    void Start()
    {
        if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
        {
            _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        }
    }

    void OnCollisionEnter2D(Collision2D col)
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Limites" || col.gameObject.tag == "Platform" || col.gameObject.tag == "Enemigo" || col.gameObject.tag == "EnemigoDisparo" || col.gameObject.tag == "EnemigoJefe")
        {
            // An invincible player survives every hazard tag except "Limites".
            if (!_player.DevuelveInvencible() || (_player.DevuelveInvencible() && col.gameObject.tag == "Limites"))
            {
                // The body collider is removed first, so this body stops reporting further hits
                // once death has begun.
                Destroy(GetComponent<CircleCollider2D>());
                _player.AsignaMuerto(true);
            }       
        }
        else if (col.gameObject.tag == "Estrella")
        {
            // The star's animation and collider are switched off, so it stays still and cannot
            // trigger again. It is then centred on its parent at scale 1.3.
            col.GetComponent<Animator>().enabled = false;
            col.GetComponent<CircleCollider2D>().enabled = false;
            col.transform.position = col.transform.parent.position;
            col.transform.localScale = new Vector2(1.3f, 1.3f);

            _player.AsignaInvencible(true);
        }
        else if (col.gameObject.tag == "Tuberia")
        {
            _player.AsignarNivelCompletado(true);

        }
    }

    
}
