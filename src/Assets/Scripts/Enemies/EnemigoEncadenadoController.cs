/*
 * Drives a chained enemy that lunges from its start point when the player is within a vertical
 * band, then pauses, returns and rests before it can lunge again. FixedUpdate moves it in fixed
 * steps and decides when each leg ends. EsperarTiempoParado, started at the end of each leg, flips
 * direccion and sets the flags that allow movement again. Both moviendose and paradoOrigen are
 * false during every pause, so FixedUpdate does nothing until the coroutine sets them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemigoEncadenadoController : MonoBehaviour
{
    public float fuerzaImpulso = 20;
    public float tiempoImpulso = 1;
    public float alturaArea = 4;
    public bool recto;

    /// <summary>
    /// Start position. The return leg aims here, and the lunge ends once the enemy leaves a square
    /// of half-width distanciaMaxima around it.
    /// </summary>
    private Vector3 posOrigen;
    private Vector3 posMaxFinal;
    private float distanciaMaxima;
    /// <summary>
    /// 0 while lunging or idle, 1 while returning. Only EsperarTiempoParado changes it.
    /// </summary>
    private int direccion;
    private bool paradoOrigen = true;
    private bool moviendose;

    private Animator _animCara;
    private PlayerController _player;

    // Start is called before the first frame update
    void Start()
    {
        _animCara = transform.GetChild(0).GetComponent<Animator>();

        posOrigen = transform.position;
        distanciaMaxima = GetComponent<DistanceJoint2D>().distance;
        distanciaMaxima = 2.1f;


        // Straight lungers use a wider bound, 2.5 instead of 2.1.
        if (recto)
        {
            distanciaMaxima = 2.5f;
        }

        if (FindObjectOfType(typeof(PlayerController)))
        {
            _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
        }
    }

    void FixedUpdate()
    {
        // All movement stops while the player is dead, the level is complete, the game is paused
        // or the player's gravity scale is not positive. A running EsperarTiempoParado still
        // finishes on real time.
        if (_player && !_player.DevuelveMuerto() && !_player.DevuelveNivelCompletado() && !_player.DevuelvePausado() && _player.GetComponent<Rigidbody2D>().gravityScale > 0)
        {
            if (!moviendose && paradoOrigen)
            {
                // The band test is strict on both sides. With alturaArea 4 and the enemy at y 10,
                // a player at y 7 (difference 3) triggers it, but one at y 6 (difference 4) does
                // not.
                if (transform.position.y - _player.transform.position.y < alturaArea && transform.position.y - _player.transform.position.y > -alturaArea)
                {
                    _animCara.SetBool("Impulsando", true);

                    moviendose = true;
                    paradoOrigen = false;
                }
            }
            else if (moviendose)
            {
                if (direccion == 0)
                {
                    Vector3 target;

                    if (recto)
                    {
                        // The target is recomputed from the current position on every step, so a
                        // straight lunge keeps heading toward x = 0 from whichever side it started
                        // until the bound check ends it.
                        if (transform.position.x < 0)
                        {
                            target = new Vector3(transform.position.x + distanciaMaxima, transform.position.y, transform.position.z);
                        }
                        else
                        {
                            target = new Vector3(transform.position.x - distanciaMaxima, transform.position.y, transform.position.z);
                        }
                    }
                    else
                    {
                        target = new Vector3(_player.transform.position.x, _player.transform.position.y, transform.position.z);
                    }


                    // Moves 0.25 units per physics step. With distanciaMaxima 2.1, a straight
                    // lunge leaves the square on the ninth step, at 2.25 from the origin.
                    transform.position = Vector3.MoveTowards(transform.position, target, 0.25f);

                    if (transform.position.x < posOrigen.x - distanciaMaxima || transform.position.y < posOrigen.y - distanciaMaxima ||
                        transform.position.x > posOrigen.x + distanciaMaxima || transform.position.y > posOrigen.y + distanciaMaxima)
                    {
                        moviendose = false;
                        StartCoroutine(EsperarTiempoParado());
                    }
                }
                else if (direccion == 1)
                {
                    Vector3 target = new Vector3(posOrigen.x, posOrigen.y, transform.position.z);

                    // The return is slower, at 0.04 per step, so coming back from 2.25 away takes
                    // about 57 steps. MoveTowards lands exactly on the target and z never changes,
                    // so the equality below is reached.
                    transform.position = Vector3.MoveTowards(transform.position, target, 0.04f);

                    if (transform.position == posOrigen)
                    {
                        moviendose = false;
                        StartCoroutine(EsperarTiempoParado());
                    }
                }
            }

        }
    }

    /// <summary>
    /// Realtime waits ignore Time.timeScale. After a lunge it waits 1 s in total, clears the
    /// Impulsando animation flag and starts the return. After a return it waits 0.5 s and re-arms
    /// the idle trigger.
    /// </summary>
    IEnumerator EsperarTiempoParado()
    {
        yield return new WaitForSecondsRealtime(0.5f);

        if (direccion == 0)
        {
            yield return new WaitForSecondsRealtime(0.5f);

            _animCara.SetBool("Impulsando", false);

            direccion = 1;
            moviendose = true;
        }
        else if (direccion == 1)
        {
            direccion = 0;
            paradoOrigen = true;
        }
    }
}
