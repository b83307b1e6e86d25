/*
 * Counts a reward coin label up from 0 to 100 once its text turns fully opaque, only if a
 * DataManager exists and is not in assisted mode. Start launches a self-restarting coroutine that
 * idles until FixedUpdate sees alpha 1, sets sumar and restarts it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CantidadMonedasRecompensa : MonoBehaviour
{
    private int contadorMonedas = 0;
    private int totalMonedas = 100;

    /// <summary>
    /// Added per step, so reaching 100 takes 50 steps.
    /// </summary>
    private int sumaMonedas = 2;

    private Text textoMonedas;

    private bool sumar;
    private bool monedasAlcanzandas;

    private AudioSource _sonido;

    private void Start()
    {
        _sonido = GetComponent<AudioSource>();
        textoMonedas = GetComponent<Text>();
        if (FindObjectOfType(typeof(DataManager)) && !((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveModoAsistido())
        {
            StartCoroutine(SumarMonedasRecompensa());
        }
    }

    private void FixedUpdate()
    {
        if (FindObjectOfType(typeof(DataManager)) && !((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveModoAsistido())
        {
            // Alpha must equal exactly 1; sumar stops this from restarting the count again.
            if (textoMonedas.color.a == 1 && !sumar)
            {
                sumar = true;
                StopAllCoroutines();
                StartCoroutine(SumarMonedasRecompensa());
            }
        }
    }


    IEnumerator SumarMonedasRecompensa()
    {
        if (sumar && !monedasAlcanzandas)
        {
            if (_sonido)
            {
                _sonido.Play();
            }

            contadorMonedas = contadorMonedas + sumaMonedas;
            textoMonedas.text = "+ " + contadorMonedas;
            // Clamps any overshoot and latches monedasAlcanzandas so later steps add nothing.
            if(contadorMonedas >= 100)
            {
                contadorMonedas = 100;
                textoMonedas.text = "+ " + "100";
                monedasAlcanzandas = true;
            }
        }

        // A real-time wait keeps counting while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.01f);

        // Until sumar is set, this just idles and polls.
        if (contadorMonedas < totalMonedas)
        {
            StartCoroutine(SumarMonedasRecompensa());
        }
    }


}
