/*
 * Runs a shop button that grants coins for watching a rewarded video, locked on a timer between
 * uses. Start, and then a once-per-second InvokeRepeating check, compare the unlock time stored by
 * DataManager with the clock. While that time lies ahead, the button is locked and shows a minutes
 * countdown. After it, the button unlocks only when AdsScript reports a loaded video; otherwise it
 * stays locked and requests one. Releasing over the button asks AdsScript to show the video, and
 * AsignarMonedasPubli adds 100 coins and stores a new unlock time 100 seconds ahead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonTiendaMonedasPubli : MonoBehaviour
{
    bool bloqueado;
    bool botonTocado;
    Image imagenBoton;
    RectTransform _transform;
    Text textoBoton;
    int idioma;
    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        _transform = GetComponent<RectTransform>();
        // The label is child 4 of the first child; Start and the per-second check rewrite its text
        // and font size.
        textoBoton = transform.GetChild(0).GetChild(4).GetComponent<Text>();
        // Without a DataManager, Bloquear is never called here, so the flag stays false and the
        // last child keeps the state it had in the scene.
        if (FindObjectOfType(typeof(DataManager)))
        {
            string tiempoDesbloqueo = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoBloqueoPubliMonedas();
            DateTime dt2 = DateTime.Parse(tiempoDesbloqueo);
            // A positive difference means the unlock time is still ahead.
            double diferencia2 = (dt2 - System.DateTime.Now).TotalSeconds;
            if (diferencia2 > 0)
            {
                Bloquear(true);
            }
            else
            {
                if (FindObjectOfType(typeof(AdsScript)))
                {
                    if (((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
                    {
                        Bloquear(false);
                    }
                    else
                    {
                        Bloquear(true);
                        ((AdsScript)FindObjectOfType(typeof(AdsScript))).RequestRewardBasedVideo();
                    }
                }
                else
                {
                    Bloquear(true);
                }
            }
        }
        textoBoton.text = LocalizationGame.palabraVer;
        idioma = LocalizationGame.DevuelveLenguaje();
        // When DevuelveLenguaje returns 2 or 3 the label uses size 36; the per-second check later
        // switches between 30, 40 and 36.
        if (idioma == 2 || idioma == 3)
        {
            textoBoton.fontSize = 36;
        }

        // The first check runs at once and then every second, keeping the lock state and countdown
        // in step with the stored time and the ad's load status.
        InvokeRepeating("CompruebaTiempoPubliMonedas", 0, 1f);
    }
    void CompruebaTiempoPubliMonedas()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            string tiempoDesbloqueo = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoBloqueoPubliMonedas();
            DateTime dt2 = DateTime.Parse(tiempoDesbloqueo);
            double diferencia2 = (dt2 - System.DateTime.Now).TotalSeconds;
            if (diferencia2 > 0)
            {
                Bloquear(true);

                // The cast truncates the seconds before the integer division, and one is added:
                // 100 s shows 2 min, 59 s shows 1 min, and exactly 120 s shows 3 min.
                int minutos = (int)diferencia2 / 60;
                minutos = minutos + 1;

                textoBoton.fontSize = 30;
                if (idioma == 1)
                {
                    textoBoton.text = "<color=#ff005e>" + minutos.ToString() + " min</color>";
                }
                else
                {
                    textoBoton.text = "<color=#ff005e>" + minutos.ToString() + " min left</color>";
                }
            }
            else
            {
                if (FindObjectOfType(typeof(AdsScript)))
                {
                    if (((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
                    {
                        Bloquear(false);
                        textoBoton.fontSize = 40;
                        if (idioma == 2 || idioma == 3)
                        {
                            textoBoton.fontSize = 36;
                        }
                        textoBoton.text = LocalizationGame.palabraVer;
                    }
                    else
                    {
                        // The label is not reset in this branch, so it keeps whatever it last
                        // showed, such as the final countdown value.
                        Bloquear(true);
                        ((AdsScript)FindObjectOfType(typeof(AdsScript))).RequestRewardBasedVideo();
                    }
                }
                else
                {
                    Bloquear(true);
                }
            }
        }

    }
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            // This is the same topmost-hit test as the coin buttons, matched against the name
            // "BotonTiendaMonedasPubli".
            if (results[0].gameObject.name == "BotonTiendaMonedasPubli")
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
    public void TocandoBotonMonedasPubli()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBoton.color = new Vector4(100 / 255f, 100 / 255f, 100 / 255f, 0.9f);
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
    public void BotonMonedasPubliTocado()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            if (IsPointerOverUIObject())
            {
                CompruebaMostrarVideoMonedas();
                // The child that Bloquear(true) shows is activated right away without setting
                // bloqueado; the next per-second check sets both again from the stored time and
                // the ad state.
                transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                imagenBoton.color = new Vector4(1f, 1f, 1f, 1f);
            }
            else
            {
                imagenBoton.color = new Vector4(1f, 1f, 1f, 1f);
            }
        }
    }
    void CompruebaMostrarVideoMonedas()
    {
        if (FindObjectOfType(typeof(AdsScript)))
        {
            // With a loaded video it is shown with argument 3; otherwise a new load is requested
            // and nothing is shown.
            if (((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
            {
                ((AdsScript)FindObjectOfType(typeof(AdsScript))).ShowRewardBasedVideo(3);
            }
            else
            {
                ((AdsScript)FindObjectOfType(typeof(AdsScript))).RequestRewardBasedVideo();
            }
        }
    }
    public void AsignarMonedasPubli()
    {
        if (FindObjectOfType(typeof(ActualizarMonedasTienda)))
        {
            ((ActualizarMonedasTienda)FindObjectOfType(typeof(ActualizarMonedasTienda))).SumarCantidad(100);
        }
        // The unlock time is now plus 100 seconds, stored as a string in the current culture's
        // default format, which DateTime.Parse in the checks reads back.
        DateTime dt = System.DateTime.Now;
        DateTime t = dt.AddSeconds(100);
        string horaBloqueo = t.ToString();
        if (FindObjectOfType(typeof(DataManager)))
        {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTiempoBloqueoPubliMonedas(horaBloqueo);
        }
        ActualizarTextoBoton();
    }
    void ActualizarTextoBoton()
    {
        // This needs a DataManager in the scene, because the lookup is cast and used without the
        // existence check the other methods make.
        string tiempoDesbloqueo = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoBloqueoPubliMonedas();
        DateTime dt2 = DateTime.Parse(tiempoDesbloqueo);
        double diferencia2 = (dt2 - System.DateTime.Now).TotalSeconds;
        int minutos = (int)diferencia2 / 60;
        minutos = minutos + 1;

        textoBoton.fontSize = 30;
        if (idioma == 1)
        {
            textoBoton.text = "<color=#ff005e>" + minutos.ToString() + " min</color>";
        }
        else
        {
            textoBoton.text = "<color=#ff005e>" + minutos.ToString() + " min left</color>";
        }
    }
    public void Bloquear(bool valor)
    {
        bloqueado = valor;

        if (bloqueado)
        {
            // The button's last child is active exactly when bloqueado is true, except after
            // BotonMonedasPubliTocado activates it on its own.
            transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        }
    }
}
