/*
 * When an invincible Player-tagged collider enters this trigger, it reports player contact to the
 * PlataformaDobleMovible on its grandparent.
 */
using UnityEngine;

public class PlataformaDobleMovibleContacto : MonoBehaviour
{
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && FindObjectOfType<PlayerController>()
            && FindObjectOfType<PlayerController>().DevuelveInvencible())
        {
            transform.parent.parent.GetComponent<PlataformaDobleMovible>().AsignarContactoPlayer(true);
        }
    }
}
