/*
 * A trigger on a child object tells the PlataformaDobleMovibleX3 three parents up that the player
 * touched it, but only while the first PlayerController found in the scene reports being
 * invincible.
 */
using UnityEngine;

public class PlataformaDobleMovibleX3Contacto : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            PlayerController _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
            if (_player)
            {
                if (_player.DevuelveInvencible())
                {
                    transform.parent.parent.parent.GetComponent<PlataformaDobleMovibleX3>().AsignarContactoPlayer(true);
                }
            }
        }
    }
}
