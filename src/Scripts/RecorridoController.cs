/*
 * Shows how much of the climb the player has covered, as a percentage that never goes down. The
 * range runs from a fixed starting height to the Y of the third child of the object named
 * "Tuberia". A self-restarting coroutine samples the player's height every 0.1 real seconds, and
 * `FixedUpdate` keeps retrying the player lookup until one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RecorridoController : MonoBehaviour
{
    private Text textRecorrido;
    /// <summary>
    /// Fixed starting height; it is assumed rather than read from the player.
    /// </summary>
    private float alturaInicialPlayer = -2.05f;
    private float alturaMaxima;
    private PlayerController _player;
    private float distancia;
    private float diferenciaNegativa;
    private int porcentajeAlcanzado;

    // Start is called before the first frame update
    void Start()
    {
        textRecorrido = transform.GetChild(0).GetComponent<Text>();
        // Looked up by name once in Start; if that object is missing, Find returns null and this
        // line throws.
        alturaMaxima = GameObject.Find("Tuberia").transform.GetChild(2).position.y;
        if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
        {
            _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
        }
        if (_player)
        {
            // For example, with a top of 7.95, distancia is 10 and the offset is 2.05, so a player
            // at Y 2.95 gives (2.95 + 2.05) * 100 / 10 = 50%.
            distancia = Vector3.Distance(new Vector3(0, alturaInicialPlayer, 0), new Vector3(0, alturaMaxima, 0));
            diferenciaNegativa = 0 - alturaInicialPlayer;
        }
        StartCoroutine(ComprobarRecorrido());
    }

    private void FixedUpdate()
    {
        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
            {
                _player = FindObjectOfType(typeof(PlayerController)) as PlayerController;
            }
            if (_player)
            {
                distancia = Vector3.Distance(new Vector3(0, alturaInicialPlayer, 0), new Vector3(0, alturaMaxima, 0));
                diferenciaNegativa = 0 - alturaInicialPlayer;
            }
        }
    }

    IEnumerator ComprobarRecorrido()
    {
        yield return new WaitForSecondsRealtime(.1f);
        if(_player)
        {
            float resultado = (_player.transform.position.y + diferenciaNegativa) * 100 / distancia;
            int resultadoInt = (int)resultado;
            // Keeps the best value: drops and results above 100 are ignored, and the cast
            // truncates 49.9 to 49.
            if (resultadoInt > porcentajeAlcanzado && resultadoInt <= 100)
            {
                porcentajeAlcanzado = resultadoInt;
            }
            textRecorrido.text = porcentajeAlcanzado.ToString() + "%";
        }
        StartCoroutine(ComprobarRecorrido());
    }

    /// <summary>
    /// Shows 100% even when the sampled best is lower.
    /// </summary>
    public void AsignarCompletado()
    {
        StopAllCoroutines();
        textRecorrido.text = "100%";
    }

    public void PararRecorrido()
    {
        StopAllCoroutines();
    }
}
