/*
 * Closes the options panel on tap by calling QuitarOpciones on the scene's OpcionesController,
 * unless Bloquear has set the blocked flag; it shows no press effect and plays no sound.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class BotonCerrarOpciones : MonoBehaviour
{
    private bool  botonTocado, bloqueado;

    // Use this for initialization
    void Start()
    {

    }


    public void TocandoBotonCerrarOpciones()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {

                ((OpcionesController)FindObjectOfType(typeof(OpcionesController))).QuitarOpciones();
            }
        }




    }
    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }

}
