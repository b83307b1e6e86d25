/*
 * Opens and closes two child platforms by scaling them along Y in step. Both start at 0.1, and the
 * open height is the first child's Y scale as placed in the scene. After an initial real-time
 * wait, FixedUpdate grows them, rests, shrinks them, rests and repeats. This runs only while a
 * PlayerController exists, the level isn't complete and the game isn't paused. Player contact, set
 * from outside, cuts growth short.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlataformaDobleMovible : MonoBehaviour
{
    /// <summary>
    /// The open height, read in Start before the platform is shrunk.
    /// </summary>
    private float maxY;
    private bool tiempoEsperado;
    private bool contactoPlayer;
    private bool sumando = true;
    private bool moviendo = true;

    public float cantidadTiempoEsperado;
    public float cantidadSumaY;
    public float cantidadRestaY;
    public float descansoCerrado;
    public float descansoAbierto;

    private GameObject plat1;
    private GameObject plat2;

    private void Start()
    {
        // Child 0 drives the motion and child 1 copies its Y scale each step.
        plat1 = transform.GetChild(0).gameObject;
        plat2 = transform.GetChild(1).gameObject;

        maxY = plat1.transform.localScale.y;
        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, 0.1f);
        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, 0.1f);

        StartCoroutine(EsperarTiempo());
    }
    private void FixedUpdate()
    {
        if (tiempoEsperado && FindObjectOfType<PlayerController>() && !FindObjectOfType<PlayerController>().DevuelveNivelCompletado() 
            && !FindObjectOfType<PlayerController>().DevuelvePausado() && moviendo)
        {
            if(sumando)
            {
                if (plat1.transform.localScale.y < maxY)
                {
                    // Growth is scaled by frame time: with cantidadSumaY 2 and a 0.02 s step, Y
                    // rises by 0.04 per call.
                    plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y + (cantidadSumaY * Time.deltaTime));
                    plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat1.transform.localScale.y);

                    // A touch during growth flips straight to shrinking, skipping the open rest.
                    if (contactoPlayer)
                    {
                        sumando = false;
                    }
                }
                else
                {
                    plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, maxY);
                    plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, maxY);

                    // AsignarSumando clears moviendo before its first yield, so this clamp branch
                    // runs once per opening.
                    StartCoroutine(AsignarSumando(false));
                }


            }else if(!sumando)
            {
                if(plat1.transform.localScale.y > 0.1f)
                {
                    plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y - (cantidadRestaY * Time.deltaTime));
                    plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat1.transform.localScale.y);

                }else
                {

                    plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, 0.1f);
                    plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, 0.1f);

                    StartCoroutine(AsignarSumando(true));

                    // Contact is cleared only once the platforms are fully closed.
                    if (contactoPlayer)
                    {
                        contactoPlayer = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Delays the first motion; tiempoEsperado is never reset afterwards.
    /// </summary>
    IEnumerator EsperarTiempo()
    {
        yield return new WaitForSecondsRealtime(cantidadTiempoEsperado);

        tiempoEsperado = true;
    }

    /// <summary>
    /// Sets the direction and pauses motion in real time. It waits descansoAbierto after closing
    /// (valor true) or descansoCerrado after opening.
    /// </summary>
    IEnumerator AsignarSumando(bool valor)
    {
        moviendo = false;
        sumando = valor;

        if (valor)
        {
            yield return new WaitForSecondsRealtime(descansoAbierto);

        }else if (!valor)
        {
            yield return new WaitForSecondsRealtime(descansoCerrado);
        }

        moviendo = true;
    }

    #region Asignaciones

    public void AsignarContactoPlayer(bool valor)
    {
        contactoPlayer = valor;
    }
    #endregion

    #region Devolucion

    public bool DevuelveContactoPlayer()
    {
        return contactoPlayer;
    }

    #endregion
}
