/*
 * Shakes a UI coin image up and down and plays its sound each time Vibrar is called. The sound
 * plays on every call, but a new shake starts only after the previous one has finished, as tracked
 * by terminado.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class ImagenMonedaController : MonoBehaviour {

    private RectTransform transformMoneda;
    private float posInicialY;

    private AudioSource _sonido;

    private bool terminado = true;

    // Use this for initialization
    void Start ()
    {
        _sonido = GetComponent<AudioSource>();
        transformMoneda = GetComponent<RectTransform>();

        // The rest height is recorded once, so every shake returns to the same y.
        posInicialY = transformMoneda.anchoredPosition.y;
    }

    public void Vibrar()
    {
        if (_sonido)
        {
            _sonido.Play();
        }

        // Calls made during a shake still play the sound but do not restart or stack the motion.
        if(terminado)
        {
            StartCoroutine(IniciarVibracion());
        }
    }

    IEnumerator IniciarVibracion()
    {
        terminado = false;

        // Four 0.05 s real-time offsets of +5, -5, +5 and -5 around the rest height, then back to
        // it, about 0.2 s in all.
        transformMoneda.anchoredPosition = new Vector2(transformMoneda.anchoredPosition.x, posInicialY + 5);
        yield return new WaitForSecondsRealtime(0.05f);
        transformMoneda.anchoredPosition = new Vector2(transformMoneda.anchoredPosition.x, posInicialY - 5);
        yield return new WaitForSecondsRealtime(0.05f);
        transformMoneda.anchoredPosition = new Vector2(transformMoneda.anchoredPosition.x, posInicialY + 5);
        yield return new WaitForSecondsRealtime(0.05f);
        transformMoneda.anchoredPosition = new Vector2(transformMoneda.anchoredPosition.x, posInicialY - 5);
        yield return new WaitForSecondsRealtime(0.05f);
        transformMoneda.anchoredPosition = new Vector2(transformMoneda.anchoredPosition.x, posInicialY);

        terminado = true;
    }
}
