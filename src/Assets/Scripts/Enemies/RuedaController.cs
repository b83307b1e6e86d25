/*
 * Spins a wheel while a player exists, tints its first child's sprite from the active character
 * selection, and reports player contact to the parent's SierraController.
 */
using UnityEngine;

public class RuedaController : MonoBehaviour
{
    public int spinSpeed;
    private SpriteRenderer spriteRueda;

    // Start is called before the first frame update
    void Start()
    {
        spriteRueda = transform.GetChild(0).GetComponent<SpriteRenderer>();

        // Only runs when an object named SeleccionPersonaje exists. Otherwise the sprite keeps its
        // current color.
        if (GameObject.Find("SeleccionPersonaje"))
        {
            GameObject padre = GameObject.Find("SeleccionPersonaje");
            string viejo = string.Empty;

            // If several children are active, the last one in order wins. If none is active, the
            // name stays empty and the default case applies.
            for (int i = 0; i < padre.transform.childCount; i++)
            {
                if (padre.transform.GetChild(i).gameObject.activeSelf)
                {
                    viejo = padre.transform.GetChild(i).gameObject.name;
                }
            }

            // Every case sets alpha 0, so the tinted sprite starts invisible whatever the choice.
            switch (viejo)
            {
                case "Milk":
                    spriteRueda.color = new Color(1, 1, 1, 0);
                    break;
                case "Poo":
                    spriteRueda.color = new Color(0.3882354f, 0.223529422f, 0.0431372561f, 0);
                    break;
                case "Gum":
                    spriteRueda.color = new Color(0.996078432f, 0.5607843f, 0.890196085f, 0);
                    break;
                case "Blood":
                    spriteRueda.color = new Color(0.9215687f, 0, 0.0392156877f, 0);
                    break;
                case "Tumour":
                    spriteRueda.color = new Color(0.1137255f, 0.1137255f, 0.1137255f, 0);
                    break;
                case "Water":
                    spriteRueda.color = new Color(0, 0.6823529f, 1, 0);
                    break;
                case "Mucus":
                    spriteRueda.color = new Color(0, 0.768627465f, 0.380392164f, 0);
                    break;
                case "Milk infected":
                    spriteRueda.color = new Color(1, 1, 1, 0);
                    break;
                case "Flesh":
                    spriteRueda.color = new Color(0.9215687f, 0, 0.0392156877f, 0);
                    break;
                case "Burnt flesh":
                    spriteRueda.color = new Color(0.9215687f, 0, 0.0392156877f, 0);
                    break;
                default:
                    spriteRueda.color = new Color(1, 1, 1, 0);
                    break;
            }
        }
    }

    void FixedUpdate()
    {
        // Rotates spinSpeed degrees per second about z, since inside FixedUpdate Time.deltaTime
        // equals the fixed step. There is no rotation while no PlayerController is in the scene.
        if (FindObjectOfType(typeof(PlayerController)))
        {
            transform.Rotate(0, 0, spinSpeed * Time.deltaTime);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        // Contact with a Player-tagged collider, while the player is not invincible, asks the
        // parent saw to show blood. The parent is expected to carry a SierraController, and
        // MostrarSangre itself ignores repeat calls.
        if (col.gameObject.tag == "Player" && FindObjectOfType(typeof(PlayerController)))
        {
            if (!((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelveInvencible())
            {
                transform.parent.gameObject.GetComponent<SierraController>().MostrarSangre();
            }
        }
    }
}
