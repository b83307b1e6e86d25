/*
 * Cycles two child block groups through off, first group on, off, second group on, one step every
 * tiempoEntreAparicion real seconds. Once the level timer has started, FixedUpdate stops the cycle
 * while the player is paused, dead or done with the level, and restarts it otherwise. contador and
 * cambio persist across a stop, so a restart resumes the sequence after a full wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BloquesRedondosDoble : MonoBehaviour
{
    public float tiempoEntreAparicion;
    private GameObject bloques1;
    private GameObject bloques2;
    private bool comenzado;
    private bool animacionParada;
    /// <summary>
    /// When cambio is true, the next step hides both groups; contador picks which group the next
    /// showing step reveals.
    /// </summary>
    private bool cambio = true;
    private int contador;

    void Start()
    {
        bloques1 = transform.GetChild(0).gameObject;
        bloques2 = transform.GetChild(1).gameObject;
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
        yield return new WaitForSecondsRealtime(tiempoEntreAparicion);

        if (contador == 0 && !cambio)
        {
            bloques1.SetActive(true);
            bloques2.SetActive(false);
            contador = 1;
            cambio = true;
        }
        else if (contador == 1 && !cambio)
        {
            bloques1.SetActive(false);
            bloques2.SetActive(true);
            contador = 0;
            cambio = true;
        }
        else if (cambio)
        {
            // cambio starts true, so the first step hides both groups.
            bloques1.SetActive(false);
            bloques2.SetActive(false);
            cambio = false;
        }

        // Each step chains a new coroutine, and StopAllCoroutines in PararAnimacion breaks the
        // chain.
        StartCoroutine(AnimacionBloques());
    }

    private void PararAnimacion()
    {
        animacionParada = true;
        StopAllCoroutines();
    }
}
