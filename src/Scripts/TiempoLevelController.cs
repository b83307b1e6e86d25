/*
 * Runs a real-time level timer that adds the measured elapsed time about every 0.1 s and shows it
 * to one decimal place.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TiempoLevelController : MonoBehaviour
{
    private Text textTiempo;
    private float tiempo;
    private bool tiempoIniciado;

    // Start is called before the first frame update
    void Start()
    {
        textTiempo = transform.GetChild(0).GetComponent<Text>();
    }

    public void IniciarTiempo()
    {
        tiempoIniciado = true;
        StartCoroutine(ComenzarTiempo());
    }

    IEnumerator ComenzarTiempo()
    {
        float inicioEspera = Time.realtimeSinceStartup;
        yield return new WaitForSecondsRealtime(.1f);
        // Adds the measured real elapsed time instead of a fixed 0.1, so frame delays are not
        // lost.
        tiempo += Time.realtimeSinceStartup - inicioEspera;
        textTiempo.text = tiempo.ToString("F1");
        StartCoroutine(ComenzarTiempo());
    }

    public void PararTiempo()
    {
        // Stops the loop, but `tiempoIniciado` stays true.
        StopAllCoroutines();
    }

    public void AsignarTiempo(float valor)
    {
        tiempo = valor;
    }

    public float DevuelveTiempo()
    {
        return tiempo;
    }

    public bool DevuelveTiempoIniciado()
    {
        return tiempoIniciado;
    }
}
