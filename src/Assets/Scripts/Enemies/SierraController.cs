/*
 * Moves a saw back and forth along x between 0 and posicionX, pausing at each end, and plays a
 * one-time blood and sound effect when asked. FixedUpdate moves it only while tiempoEsperado is
 * true. Reaching an end clears that flag, flips posicion and starts the matching wait coroutine,
 * which sets the flag again only if a living player is found. MostrarSangre, called from the
 * wheel's trigger, starts the fade and sound coroutines once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SierraController : MonoBehaviour
{
    public float posicionX = 3f;
    public float tiempoParadoMedio = 2f;
    public float tiempoParadoEscondido = 2f;
    /// <summary>
    /// 0 means heading to x = 0 and 1 means heading to posicionX. It starts at 0.
    /// </summary>
    private int posicion;
    /// <summary>
    /// Gates movement. It is false during each pause and stays false after a pause that ends with
    /// the player dead or absent, which halts the saw.
    /// </summary>
    private bool tiempoEsperado = true;
    /// <summary>
    /// Units per physics step, not per second, so from x = 3 the saw reaches 0 in three steps.
    /// </summary>
    private float velocidad = 1;
    private bool sangreMostrada;

    private PlayerController _player;
    private AudioSource _sonido;

    private GameObject rueda1;

    private void Start()
    {
        _sonido = GetComponent<AudioSource>();

        rueda1 = transform.GetChild(0).gameObject;

        if (FindObjectOfType(typeof(PlayerController)))
        {
            _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
        }
    }

    void FixedUpdate()
    {
        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)))
            {
                _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
            }
        }

        if (tiempoEsperado)
        {
            if (posicion == 0)
            {
                Vector3 target = new Vector3(0, transform.position.y, transform.position.z);
                transform.position = Vector3.MoveTowards(transform.position, target, velocidad);

                // Exact comparison works because MoveTowards returns the target itself once it is
                // within one step.
                if (transform.position.x == 0)
                {
                    posicion = 1;
                    tiempoEsperado = false;
                    StartCoroutine(EsperarTiempoMedio());
                }
            }
            else if (posicion == 1)
            {
                Vector3 target = new Vector3(posicionX, transform.position.y, transform.position.z);
                transform.position = Vector3.MoveTowards(transform.position, target, velocidad);

                if (transform.position.x == posicionX)
                {
                    posicion = 0;
                    tiempoEsperado = false;
                    StartCoroutine(EsperarTiempoEscondido());
                }
            }
        }
    }

    IEnumerator EsperarTiempoEscondido()
    {
        yield return new WaitForSecondsRealtime(tiempoParadoEscondido);

        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)))
            {
                _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
            }
        }

        if (_player)
        {
            if (!_player.DevuelveMuerto())
            {
                tiempoEsperado = true;
            }
        }
    }

    IEnumerator EsperarTiempoMedio()
    {
        yield return new WaitForSecondsRealtime(tiempoParadoMedio);

        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)))
            {
                _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
            }
        }

        if (_player)
        {
            if (!_player.DevuelveMuerto())
            {
                tiempoEsperado = true;
            }
        }
    }

    public void MostrarSangre()
    {
        // sangreMostrada is never cleared, so the effect runs once per saw instance.
        if (!sangreMostrada)
        {
            sangreMostrada = true;
            StartCoroutine(IniciarSangreRueda1());
        }
    }

    private IEnumerator IniciarSangreRueda1()
    {
        StartCoroutine(IniciarSonidoSierra());

        SpriteRenderer sprSangre = rueda1.transform.GetChild(0).GetComponent<SpriteRenderer>();

        // Alpha rises by 0.1 every 0.01 s of real time, about ten steps from 0 to 1. After that,
        // the first child's own sprite is hidden.
        while (sprSangre.color.a < 1)
        {
            sprSangre.color = new Color(sprSangre.color.r, sprSangre.color.g, sprSangre.color.b, sprSangre.color.a + 0.1f);
            yield return new WaitForSecondsRealtime(0.01f);
        }

        SpriteRenderer spr1 = rueda1.GetComponent<SpriteRenderer>();
        spr1.color = new Color(spr1.color.r, spr1.color.g, spr1.color.b, 0);
    }

    private IEnumerator IniciarSonidoSierra()
    {
        if (_sonido)
        {
            _sonido.volume = 0.4f;
            _sonido.Play();

            yield return new WaitForSecondsRealtime(0.5f);

            // After 0.5 s at volume 0.4, the sound fades by 0.005 per step, about 80 steps, until
            // the volume is no longer above 0.
            while (_sonido.volume > 0)
            {
                _sonido.volume -= 0.005f;
                yield return new WaitForSecondsRealtime(0.01f);
            }
        }

        yield return null;
    }
}
