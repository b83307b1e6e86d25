/*
 * Blinks one child block group, hiding and showing it in turn every tiempoEntreAparicion real
 * seconds. Once the level timer has started, FixedUpdate stops the blinking while the player is
 * paused, dead or done with the level, and restarts it when play resumes. cambio keeps the phase
 * across a stop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BloquesRedondosIndividual : MonoBehaviour
{
    public float tiempoEntreAparicion;
    private GameObject bloques1;
    private bool comenzado;
    private bool animacionParada;
    private bool cambio = true;

    void Start()
    {
        bloques1 = transform.GetChild(0).gameObject;
        StartCoroutine(AnimacionBloques());
    }

    private void FixedUpdate()
    {
        if (FindObjectOfType(typeof(TiempoLevelController)))
        {
            comenzado = ((TiempoLevelController)FindObjectOfType(typeof(TiempoLevelController))).DevuelveTiempoIniciado();
        }

        if (FindObjectOfType(typeof(PlayerController)) && comenzado)
        {
            if (((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelveNivelCompletado() || ((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelveMuerto()
                || ((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelvePausado())
            {
                PararAnimacion();
            }
            else if (animacionParada)
            {
                animacionParada = false;
                StartCoroutine(AnimacionBloques());
            }
        }
    }

    IEnumerator AnimacionBloques()
    {
        // The realtime wait keeps the blink rate independent of Time.timeScale.
        yield return new WaitForSecondsRealtime(tiempoEntreAparicion);

        if (!cambio)
        {
            bloques1.SetActive(true);
            cambio = true;
        }
        else if (cambio)
        {
            // cambio starts true, so the first step hides the group.
            bloques1.SetActive(false);
            cambio = false;
        }

        // Each step starts the next one, and StopAllCoroutines in PararAnimacion ends the chain.
        StartCoroutine(AnimacionBloques());
    }

    private void PararAnimacion()
    {
        animacionParada = true;
        StopAllCoroutines();
    }
}
