/*
 * Grows and shrinks three pairs of platforms on a repeating, staggered cycle by changing their
 * local Y scale. A 0.1 s poll starts a cycle once pair 1 is closed and the rest time has passed,
 * and a coroutine chain then starts pairs 2 and 3 `tiempoEntrePlats` seconds apart. `FixedUpdate`
 * moves each active pair up to `maxY`, pauses it for `descansoCerrado`, then shrinks it back to
 * 0.1. Player contact, set from outside, makes a rising pair shrink at once. The second platform
 * of each pair always copies the first one's height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlataformaDobleMovibleX3 : MonoBehaviour
{
    /// <summary>
    /// Full height, taken from plat1's scale in the editor; every pair rises to it, and 0.1 is the
    /// closed height.
    /// </summary>
    private float maxY;
    public float cantidadSumaY, cantidadRestaY, descansoCerrado, descansoAbierto, tiempoEntrePlats;
    /// <summary>
    /// True while a pair rests at closed height; cleared when its rise starts and set again when
    /// its shrink reaches 0.1.
    /// </summary>
    private bool plat1Movida = true, plat2Movida = true, plat3Movida = true;
    /// <summary>
    /// `sumando` picks growing or shrinking; `moviendo` lets `FixedUpdate` change the pair and is
    /// false during the pause at the top; `contactoPlayer` is one flag shared by all three pairs.
    /// </summary>
    private bool sumando1 = true, sumando2 = true, sumando3 = true, moviendo1, moviendo2, moviendo3, contactoPlayer;
    private GameObject plat1, plat1_2, plat2, plat2_2, plat3, plat3_2;
    /// <summary>
    /// Gates each new cycle: cleared when a cycle starts, set again `descansoAbierto` seconds after
    /// pair 1 closes.
    /// </summary>
    public bool tiempoEsperado = true;

    // Start is called before the first frame update
    void Start()
    {
        // Expects three children, each holding a pair at child indexes 0 and 1; a missing child
        // throws here.
        plat1 = transform.GetChild(0).GetChild(0).gameObject;
        plat1_2 = transform.GetChild(0).GetChild(1).gameObject;
        plat2 = transform.GetChild(1).GetChild(0).gameObject;
        plat2_2 = transform.GetChild(1).GetChild(1).gameObject;
        plat3 = transform.GetChild(2).GetChild(0).gameObject;
        plat3_2 = transform.GetChild(2).GetChild(1).gameObject;
        // Must be read before the next line overwrites plat1's scale with 0.1.
        maxY = plat1.transform.localScale.y;
        plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, .1f);
        plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, .1f);
        plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, .1f);
        plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, .1f);
        plat3.transform.localScale = new Vector2(plat3.transform.localScale.x, .1f);
        plat3_2.transform.localScale = new Vector2(plat3_2.transform.localScale.x, .1f);
        InvokeRepeating("ComprobarMover", .5f, .1f);
    }

    void ComprobarMover()
    {
        // Only pair 1's state and the rest flag are checked, so a new cycle can start while pairs
        // 2 or 3 are still moving.
        if (plat1Movida && tiempoEsperado)
        {
            tiempoEsperado = false;
            plat1Movida = false;
            moviendo1 = true;
            sumando1 = true;
            // The chain staggers the pairs: pair 2 starts one interval after pair 1, and pair 3
            // one interval after that.
            StartCoroutine(MoverPlat2());
        }
    }

    IEnumerator MoverPlat2()
    {
        // Real-time waits ignore Time.timeScale and the game's pause check.
        yield return new WaitForSecondsRealtime(tiempoEntrePlats);
        plat2Movida = false;
        sumando2 = true;
        moviendo2 = true;
        StartCoroutine(MoverPlat3());
    }

    IEnumerator MoverPlat3()
    {
        yield return new WaitForSecondsRealtime(tiempoEntrePlats);
        plat3Movida = false;
        sumando3 = true;
        moviendo3 = true;
    }

    void FixedUpdate()
    {
        // The player is looked up again on every physics step; with no player in the scene,
        // nothing moves.
        PlayerController _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        if (_player)
        {
            // A pause or a completed level only freezes the scale changes; coroutines already
            // running keep counting real time.
            if (!_player.DevuelveNivelCompletado() && !_player.DevuelvePausado())
            {
                if (moviendo1 && !plat1Movida)
                {
                    if (sumando1)
                    {
                        // Inside FixedUpdate, Time.deltaTime is the fixed step. For example, with
                        // cantidadSumaY 2 and a 0.02 step, Y grows 0.04 per step, so going from
                        // 0.1 to a maxY of 1 takes 23 steps.
                        if (plat1.transform.localScale.y < maxY)
                        {
                            plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y + cantidadSumaY * Time.deltaTime);
                            plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, plat1.transform.localScale.y);
                            // Contact during the rise flips to shrinking on the next step, with no
                            // pause at the top.
                            if (contactoPlayer)
                            {
                                sumando1 = false;
                            }
                        }
                        else
                        {
                            // Clamps any overshoot from the last step.
                            plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, maxY);
                            plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, maxY);
                            // The coroutine clears moviendo1 before its first wait, so this branch
                            // runs only once per peak.
                            StartCoroutine(AsignarSumando1(false));
                        }
                    }
                    else if (!sumando1)
                    {
                        if (plat1.transform.localScale.y > .1f)
                        {
                            plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, plat1.transform.localScale.y - cantidadRestaY * Time.deltaTime);
                            plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, plat1.transform.localScale.y);
                        }
                        else
                        {
                            plat1Movida = true;
                            plat1.transform.localScale = new Vector2(plat1.transform.localScale.x, .1f);
                            plat1_2.transform.localScale = new Vector2(plat1_2.transform.localScale.x, .1f);
                            // Only pair 1 starts the rest timer, so the open interval counts from
                            // pair 1 closing.
                            StartCoroutine(EsperarTiempo());
                            if (contactoPlayer)
                            {
                                // Because the flag is shared, any pair that closes clears contact
                                // for all three.
                                contactoPlayer = false;
                            }
                        }
                    }
                }

                // Same rise, pause and shrink as pair 1, except that closing does not start the
                // rest timer.
                if (moviendo2 && !plat2Movida)
                {
                    if (sumando2)
                    {
                        if (plat2.transform.localScale.y < maxY)
                        {
                            plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat2.transform.localScale.y + cantidadSumaY * Time.deltaTime);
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
                        if (plat2.transform.localScale.y > .1f)
                        {
                            plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, plat2.transform.localScale.y - cantidadRestaY * Time.deltaTime);
                            plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, plat2.transform.localScale.y);
                        }
                        else
                        {
                            plat2Movida = true;
                            plat2.transform.localScale = new Vector2(plat2.transform.localScale.x, .1f);
                            plat2_2.transform.localScale = new Vector2(plat2_2.transform.localScale.x, .1f);
                            if (contactoPlayer)
                            {
                                contactoPlayer = false;
                            }
                        }
                    }
                }

                // Same as pair 2.
                if (moviendo3 && !plat3Movida)
                {
                    if (sumando3)
                    {
                        if (plat3.transform.localScale.y < maxY)
                        {
                            plat3.transform.localScale = new Vector2(plat3.transform.localScale.x, plat3.transform.localScale.y + cantidadSumaY * Time.deltaTime);
                            plat3_2.transform.localScale = new Vector2(plat3_2.transform.localScale.x, plat3.transform.localScale.y);
                            if (contactoPlayer)
                            {
                                sumando3 = false;
                            }
                        }
                        else
                        {
                            plat3.transform.localScale = new Vector2(plat3.transform.localScale.x, maxY);
                            plat3_2.transform.localScale = new Vector2(plat3_2.transform.localScale.x, maxY);
                            StartCoroutine(AsignarSumando3(false));
                        }
                    }
                    else if (!sumando3)
                    {
                        if (plat3.transform.localScale.y > .1f)
                        {
                            plat3.transform.localScale = new Vector2(plat3.transform.localScale.x, plat3.transform.localScale.y - cantidadRestaY * Time.deltaTime);
                            plat3_2.transform.localScale = new Vector2(plat3_2.transform.localScale.x, plat3.transform.localScale.y);
                        }
                        else
                        {
                            plat3Movida = true;
                            plat3.transform.localScale = new Vector2(plat3.transform.localScale.x, .1f);
                            plat3_2.transform.localScale = new Vector2(plat3_2.transform.localScale.x, .1f);
                            if (contactoPlayer)
                            {
                                contactoPlayer = false;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Holds a pair at full height for descansoCerrado real seconds, then sets the direction and
    /// lets it move again.
    /// </summary>
    IEnumerator AsignarSumando1(bool valor)
    {
        moviendo1 = false;
        yield return new WaitForSecondsRealtime(descansoCerrado);
        sumando1 = valor;
        moviendo1 = true;
    }

    IEnumerator AsignarSumando2(bool valor)
    {
        moviendo2 = false;
        yield return new WaitForSecondsRealtime(descansoCerrado);
        sumando2 = valor;
        moviendo2 = true;
    }

    IEnumerator AsignarSumando3(bool valor)
    {
        moviendo3 = false;
        yield return new WaitForSecondsRealtime(descansoCerrado);
        sumando3 = valor;
        moviendo3 = true;
    }

    /// <summary>
    /// Re-enables ComprobarMover's start condition after the open rest.
    /// </summary>
    IEnumerator EsperarTiempo()
    {
        yield return new WaitForSecondsRealtime(descansoAbierto);
        tiempoEsperado = true;
    }

    /// <summary>
    /// Set from outside; it only has an effect while some pair is rising.
    /// </summary>
    public void AsignarContactoPlayer(bool valor)
    {
        contactoPlayer = valor;
    }

    public bool DevuelveContactoPlayer()
    {
        return contactoPlayer;
    }
}
