/*
 * Runs two pairs of platforms through grow, rest and shrink cycles by scaling them along Y. All
 * four start at 0.1, and the open height is the first platform's Y scale. A poll started by
 * InvokeRepeating begins a cycle when pair 1 is closed and its rest has ended, and pair 2 follows
 * tiempoEntrePlats later. When pair 1 closes, a descansoAbierto wait reopens the gate for the next
 * cycle. Pair 2's closing starts no wait. FixedUpdate moves the pairs only while a
 * PlayerController exists, the level isn't complete and the game isn't paused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlataformaDobleMovibleX2 : MonoBehaviour
{
    /// <summary>
    /// The open height for all four platforms, taken in Start before they are shrunk.
    /// </summary>
    private float maxY;
    private bool moviendo1;
    private bool moviendo2;

    /// <summary>
    /// Shared by both pairs: one touch reverses whichever pair is growing, and either pair's
    /// closing clears it.
    /// </summary>
    private bool contactoPlayer;

    public float cantidadSumaY;
    public float cantidadRestaY;
    public float descansoCerrado;
    public float descansoAbierto;
    public float tiempoEntrePlats;

    private GameObject plat1;
    private GameObject plat1_2;
    private GameObject plat2;
    private GameObject plat2_2;

    /// <summary>
    /// True while a pair is closed and idle; FixedUpdate moves a pair only while this is false and
    /// its moviendo flag is true.
    /// </summary>
    private bool plat1Movida = true;
    private bool plat2Movida = true;
    private bool sumando1 = true;
    private bool sumando2 = true;
    /// <summary>
    /// Starts true so the first poll begins a cycle; after that, only EsperarTiempo sets it again.
    /// </summary>
    public bool tiempoEsperado = true;

    private void Start()
    {
        // Expects two children, each with two children: the first of each pair drives the motion
        // and the second copies its Y scale.
        plat1 = transform.GetChild(0).GetChild(0).gameObject;
        plat1_2 = transform.GetChild(0).GetChild(1).gameObject;
        plat2 = transform.GetChild(1).GetChild(0).gameObject;
        plat2_2 = transform.GetChild(1).GetChild(1).gameObject;

        maxY = plat1.transform.localScale.y;
        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, 0.1f);
        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, 0.1f);
        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, 0.1f);
        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, 0.1f);

        // Polls every 0.1 s after 0.5 s; the method is found by name, so the string must match
        // ComprobarMover.
        InvokeRepeating("ComprobarMover", 0.5f, 0.1f);
    }

    private void ComprobarMover()
    {
        // Clearing the gate at once keeps later polls from restarting pair 1 mid-cycle.
        if (plat1Movida && tiempoEsperado)
        {
            tiempoEsperado = false;
            plat1Movida = false;
            moviendo1 = true;
            sumando1 = true;

            // Pair 2 is scheduled only here, so its start trails pair 1's start by
            // tiempoEntrePlats in real time.
            StartCoroutine(MoverPlat2());
        }
    }

    IEnumerator MoverPlat2()
    {
        yield return new WaitForSecondsRealtime(tiempoEntrePlats);
        plat2Movida = false;
        sumando2 = true;
        moviendo2 = true;
    }

    private void FixedUpdate()
    {
        // Both pairs freeze in these states, but the real-time coroutine timers keep running
        // meanwhile.
        if (FindObjectOfType<PlayerController>() && !FindObjectOfType<PlayerController>().DevuelveNivelCompletado()
            && !FindObjectOfType<PlayerController>().DevuelvePausado())
        {
            if (moviendo1 && !plat1Movida)
            {
                if (sumando1)
                {
                    if (plat1.transform.localScale.y < maxY)
                    {
                        // Scaled by frame time: with cantidadSumaY 3 and a 0.02 s step, Y grows by
                        // 0.06 per call.
                        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y + (cantidadSumaY * Time.deltaTime));
                        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, plat1.transform.localScale.y);

                        // A touch during growth sends pair 1 straight to shrinking, skipping the
                        // open rest.
                        if (contactoPlayer)
                        {
                            sumando1 = false;
                        }
                    }
                    else
                    {
                        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, maxY);
                        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, maxY);

                        // AsignarSumando1 clears moviendo1 before yielding, so this clamp branch
                        // runs once per opening.
                        StartCoroutine(AsignarSumando1(false));
                    }


                }
                else if (!sumando1)
                {
                    if (plat1.transform.localScale.y > 0.1f)
                    {
                        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y - (cantidadRestaY * Time.deltaTime));
                        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, plat1.transform.localScale.y);

                    }
                    else
                    {
                        // Marking pair 1 idle and starting the descansoAbierto wait is what lets
                        // ComprobarMover begin the next cycle.
                        plat1Movida = true;
                        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, 0.1f);
                        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, 0.1f);

                        StartCoroutine(EsperarTiempo());

                        if (contactoPlayer)
                        {
                            contactoPlayer = false;
                        }
                    }
                }
            }

            if (moviendo2 && !plat2Movida)
            {
                if (sumando2)
                {
                    if (plat2.transform.localScale.y < maxY)
                    {
                        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat2.transform.localScale.y + (cantidadSumaY * Time.deltaTime));
                        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, plat2.transform.localScale.y);

                        if (contactoPlayer)
                        {
                            sumando2 = false;
                        }
                    }
                    else
                    {
                        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, maxY);
                        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, maxY);

                        StartCoroutine(AsignarSumando2(false));
                    }


                }
                else if (!sumando2)
                {
                    if (plat2.transform.localScale.y > 0.1f)
                    {
                        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat2.transform.localScale.y - (cantidadRestaY * Time.deltaTime));
                        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, plat2.transform.localScale.y);

                    }
                    else
                    {
                        plat2Movida = true;
                        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, 0.1f);
                        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, 0.1f);

                        // Pair 2 ends here without starting any wait, so the next cycle depends on
                        // pair 1 alone.
                        if (contactoPlayer)
                        {
                            contactoPlayer = false;
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Holds pair 1 open for descansoCerrado real-time seconds, then sets the new direction and
    /// resumes its motion.
    /// </summary>
    IEnumerator AsignarSumando1(bool valor)
    {
        moviendo1 = false;
        yield return new WaitForSecondsRealtime(descansoCerrado);
        sumando1 = valor;

        moviendo1 = true;
    }

    /// <summary>
    /// Does the same for pair 2, also waiting descansoCerrado.
    /// </summary>
    IEnumerator AsignarSumando2(bool valor)
    {
        moviendo2 = false;
        yield return new WaitForSecondsRealtime(descansoCerrado);
        sumando2 = valor;

        moviendo2 = true;
    }

    /// <summary>
    /// The rest after pair 1 closes; reopening the gate lets the next poll start a cycle.
    /// </summary>
    IEnumerator EsperarTiempo()
    {
        yield return new WaitForSecondsRealtime(descansoAbierto);

        tiempoEsperado = true;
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
