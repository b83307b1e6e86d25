/*
 * Shows the player's coin total in a Text and animates increases. SumarCantidad adds the coins to
 * DataManager at once, then a self-restarting coroutine counts the displayed number up in steps,
 * playing a sound per step. The last step shows DataManager's stored total.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ActualizarMonedasTienda : MonoBehaviour {

    private AudioSource _sonido;
    private int cantidadSuma;
    /// <summary>
    /// The initial 20 is always replaced in SumarCantidad before any step uses it.
    /// </summary>
    private int sumaMonedas = 20;
    private int contadorMonedas;
    private int totalMonedas;
    private Text textoMonedas;
    private bool sumar;
    private bool monedasAlcanzandas;

    // Use this for initialization
    void Start () {
        _sonido = transform.GetComponent<AudioSource>();
        textoMonedas = transform.GetComponent<Text>();

        if (FindObjectOfType(typeof(DataManager)))
        {
            textoMonedas.text = "" + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
        }
    }

    public void ActualizarMonedas()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            textoMonedas.text = "" + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
        }
    }

    public void SumarCantidad(int cantidad)
    {
        cantidadSuma = cantidad;
        // The old total is read before SumarMonedas, so the display counts from the old value to
        // the new one.
        contadorMonedas = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
        totalMonedas = contadorMonedas + cantidad;
        monedasAlcanzandas = false;
        sumar = true;

        // Example: adding 250 gives steps of 10, so 25 ticks. Adding 1500 gives steps of 100, so
        // 15 ticks.
        if (cantidadSuma <= 1000)
        {
            sumaMonedas = 10;
        }
        else
        {
            sumaMonedas = 100;
        }

        ((DataManager)FindObjectOfType(typeof(DataManager))).SumarMonedas(cantidadSuma);

        StartCoroutine(IniciarSumarCantidad());
    }

    IEnumerator IniciarSumarCantidad()
    {
        if (sumar)
        {
            if (!monedasAlcanzandas)
            {
                if (_sonido)
                {
                    _sonido.Play();
                }
                contadorMonedas += sumaMonedas;
                textoMonedas.text = "" + contadorMonedas;

                // The counter can pass the total on the last step, for example 95 + 10 against
                // 100, so it is clamped. The text then shows DataManager's value. An amount of 0
                // still runs one tick with sound before snapping.
                if (contadorMonedas >= totalMonedas)
                {
                    contadorMonedas = totalMonedas;
                    textoMonedas.text = "" + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
                    monedasAlcanzandas = true;
                }
            }

        }

        yield return new WaitForSecondsRealtime(0.001f);

        // Each tick starts a new coroutine instead of looping, and the chain stops once the
        // counter reaches the total. Each tick waits at least one frame, so the animation speed
        // depends on frame rate.
        if (contadorMonedas < totalMonedas)
        {
            StartCoroutine(IniciarSumarCantidad());
        }

    }
}
