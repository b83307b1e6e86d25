/*
 * Drives a button that opens a Twitter profile. Press and release follow the same shrink, tint and
 * sound pattern as the other menu buttons. On a release over the button it first asks the OS to
 * open the Twitter app through its URL scheme. After one real-time second it opens the web
 * profile, but only if the game has not been paused in the meantime. OnApplicationPause sets
 * appAbierta, which is how the launch of the native app is detected.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class BotonMenuTwitter : MonoBehaviour
{
    /// <summary>
    /// appAbierta is reset before each launch attempt and becomes true once any pause arrives.
    /// </summary>
    private bool bloqueado, botonTocado, appAbierta;

    private Image imagenBoton;

    private RectTransform _transform;

    private float opacityBoton;


    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        opacityBoton = imagenBoton.color.a;

        _transform = GetComponent<RectTransform>();

    }

    bool IsPointerOverUIObject()
    {  //Comprobador de telefono sin raton.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonMenuTwitter")
            {
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }


    public void TocandoBotonMenuTwitter()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
                imagenBoton.color = new Vector4(100 / 255.0f, 100 / 255.0f, 100 / 255.0f, opacityBoton);
                if (GetComponent<AudioSource>() != null)
                {
                    GetComponent<AudioSource>().Play();
                }
            }

        }
    }
    public void BotonMenuTwitterTocado()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                _transform.localScale = new Vector3(1, 1, _transform.localScale.z);
                imagenBoton.color = new Vector4(1, 1, 1, opacityBoton);
                if (IsPointerOverUIObject())
                {
                    appAbierta = false;

                    Application.OpenURL("twitter:///user?screen_name=Garrovex_ALVIRIA");

                    StartCoroutine(AbrirWebSinApp("http://www.twitter.com/Garrovex_ALVIRIA"));

                }
            }

        }
    }
    //Si la app nativa se abre el juego se pausa; si en 1 segundo no se ha pausado, se abre la web
    IEnumerator AbrirWebSinApp(string url)
    {
        // A real-time wait, so the delay still elapses when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(1);
        if (!appAbierta)
        {
            Application.OpenURL(url);
        }
    }
    void OnApplicationPause(bool pausa)
    {
        // The OR-assignment keeps the flag true once set, so the resume event (pausa false) cannot
        // clear it before the coroutine checks it.
        appAbierta |= pausa;
    }
    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }


}
