/*
 * Moves the last child, a light bar, across the positions of the other children every quarter
 * second of real time. Once the level timer reports it has started, each physics step checks the
 * player. On level completion, death or pause, it zeroes the effector force and the player's
 * velocity and stops the animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VientoAnimacion : MonoBehaviour
{
    int contador;
    GameObject barraClara;
    bool comenzado;

    // Start is called before the first frame update
    void Start()
    {
        // The last child is the moving bar, so only the children before it serve as positions.
        barraClara = transform.GetChild(transform.childCount - 1).gameObject;
        StartCoroutine(AnimacionViento());
    }

    private void FixedUpdate()
    {
        if (FindObjectOfType(typeof(TiempoLevelController)) as TiempoLevelController)
        {
            comenzado = (FindObjectOfType(typeof(TiempoLevelController)) as TiempoLevelController).DevuelveTiempoIniciado();
        }
        if (FindObjectOfType(typeof(PlayerController)) as PlayerController && comenzado)
        {
            if ((FindObjectOfType(typeof(PlayerController)) as PlayerController).DevuelveNivelCompletado() || (FindObjectOfType(typeof(PlayerController)) as PlayerController).DevuelveMuerto() || (FindObjectOfType(typeof(PlayerController)) as PlayerController).DevuelvePausado())
            {
                GetComponent<AreaEffector2D>().forceMagnitude = 0;
                (FindObjectOfType(typeof(PlayerController)) as PlayerController).GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                PararAnimacion();
            }
        }
    }

    IEnumerator AnimacionViento()
    {
        yield return new WaitForSecondsRealtime(.25f);
        barraClara.transform.localPosition = new Vector3(transform.GetChild(contador).localPosition.x, transform.GetChild(contador).localPosition.y, barraClara.transform.localPosition.z);
        contador++;
        // Wrapping at childCount - 1 keeps the bar from visiting its own position; with four
        // children it goes 0, 1, 2, then back to 0.
        if(contador == transform.childCount - 1)
        {
            contador = 0;
        }
        StartCoroutine(AnimacionViento());
    }

    void PararAnimacion()
    {
        StopAllCoroutines();
    }
}
