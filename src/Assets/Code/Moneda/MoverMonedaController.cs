/*
 * Flies a UI coin to an element of the level-complete canvas and pays out on arrival. Start picks
 * the target and scales the speed to the screen, and IniciarMoverMoneda arms the movement after a
 * short unscaled delay. Each FixedUpdate then steps the coin toward the target and starts
 * shrinking and fading it once it passes a height. On reaching the target's height it adds 20
 * coins, makes the coin image vibrate and deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MoverMonedaController : MonoBehaviour
{
    /// <summary>
    /// Distance per fixed step on a 1334-pixel-tall screen; Start rescales it.
    /// </summary>
    float moveSpeed=30;
    GameObject objetivoFinal;
    bool tiempoEsperado;
    bool scaleIniciado;

    private void Start()
    {
        // Without this canvas objetivoFinal stays null and FixedUpdate never moves the coin.
        if(GameObject.Find("CanvasLevelComplete"))
        {
            objetivoFinal = GameObject.Find("CanvasLevelComplete").transform.GetChild(7).GetChild(0).GetChild(0).gameObject;
        }
        // Keeps speed proportional to screen height, e.g. 667 * 30 / 1334 = 15 per step.
        moveSpeed = (Screen.height * moveSpeed) / 1334;
    }

    public void IniciarMoverMoneda()
    {
        StartCoroutine("EsperarTiempo");
    }

    IEnumerator EsperarTiempo()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        tiempoEsperado = true;
    }


    private void FixedUpdate()
    {
        if (objetivoFinal)
        {
           if (tiempoEsperado)
            {
                Vector3 deltaMovement = new Vector3(objetivoFinal.GetComponent<RectTransform>().position.x, objetivoFinal.GetComponent<RectTransform>().position.y, objetivoFinal.GetComponent<RectTransform>().position.z);

                GetComponent<RectTransform>().position = Vector3.MoveTowards(GetComponent<RectTransform>().position, deltaMovement, moveSpeed);

                // scaleIniciado starts the shrink and fade once, not on every step above 250.
                if (GetComponent<RectTransform>().anchoredPosition.y >= 250 && !scaleIniciado)
                {
                    scaleIniciado = true;
                    StartCoroutine("IniciarScale");
                    StartCoroutine("IniciarInvisible");
                }
                if (GetComponent<RectTransform>().position.y >= objetivoFinal.GetComponent<RectTransform>().position.y)
                {
                    if (FindObjectOfType(typeof(DataManager)))
                    {
                        (FindObjectOfType(typeof(DataManager)) as DataManager).SumarMonedas(20);
                    }
                    if (FindObjectOfType(typeof(ImagenMonedaController)))
                    {
                        (FindObjectOfType(typeof(ImagenMonedaController)) as ImagenMonedaController).Vibrar();
                    }

                    this.gameObject.SetActive(false);
                }
            }
        }
    }

    IEnumerator IniciarScale()
    {
        // From a scale of 1, steps of 0.075 reach zero or below after 14 iterations.
        while (GetComponent<RectTransform>().localScale.x > 0)
        {
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x - 0.075f, GetComponent<RectTransform>().localScale.y - 0.075f, GetComponent<RectTransform>().localScale.z);
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }

    IEnumerator IniciarInvisible()
    {
        while (GetComponent<Image>().color.a > 0)
        {
            GetComponent<Image>().color = new Color(GetComponent<Image>().color.r, GetComponent<Image>().color.g, GetComponent<Image>().color.b, GetComponent<Image>().color.a - 0.075f);
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }
}
