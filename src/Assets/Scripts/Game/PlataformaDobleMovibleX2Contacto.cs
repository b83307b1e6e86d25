/*
 * When an invincible Player-tagged collider enters this trigger, it reports player contact to the
 * PlataformaDobleMovibleX2 three parents up.
 */
using UnityEngine;

public class PlataformaDobleMovibleX2Contacto : MonoBehaviour
{
    void Start()
    {

    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && FindObjectOfType<PlayerController>()
            && FindObjectOfType<PlayerController>().DevuelveInvencible())
        {
            transform.parent.parent.parent.GetComponent<PlataformaDobleMovibleX2>().AsignarContactoPlayer(true);
        }
    }
}
