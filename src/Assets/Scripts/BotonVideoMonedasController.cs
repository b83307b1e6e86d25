/*
 * Drives a coin-reward video button that has a timed lock. The lock's end time is stored as a
 * string in DataManager. Start and every Update parse it and lock the button while that time is
 * still in the future, showing child 1 as the locked state. A press darkens the graphics only once
 * the button has been fully opaque. A release over the object named "BotonMonedasPubli" clones
 * child 6 of CanvasMenuPersonaje, restores the colours, locks the button and stores a new end time
 * 100 seconds ahead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonVideoMonedasController : MonoBehaviour {
    private bool bloqueado;
    private bool botonTocado;
    /// <summary>
    /// Latches true the first time the button image reaches full alpha and is never reset here.
    /// </summary>
    private bool visible;
    private Image imagenBotonMonedas;


    void Start () {
        imagenBotonMonedas = this.transform.GetChild(0).GetComponent<Image>();

        if (FindObjectOfType(typeof(DataManager))) {
            string savedtime = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoBloqueoPubliMonedas();
            // DateTime.Parse reads the current culture, matching the ToString used when the time
            // was saved; an unparsable string throws FormatException. A positive difference means
            // the saved time is still ahead. For example, saved 12:01:40 with now 12:00:00 gives
            // 100 s, so the button stays locked.
            DateTime oldDate = DateTime.Parse(savedtime);
            TimeSpan difference = oldDate - DateTime.Now;
            if (difference.TotalSeconds > 0) {
                AsignarBloqueado(true);
            }
            else {
                AsignarBloqueado(false);
            }
        }
    }


    void Update () {
        if (imagenBotonMonedas.color.a == 1.0f) {
            visible = true;
        }

        // Re-checking every frame lifts the lock automatically once the saved time passes. It also
        // replaces the lock set on release with the stored state on the next frame whenever
        // DataManager exists.
        if (FindObjectOfType(typeof(DataManager))) {
            string savedtime = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoBloqueoPubliMonedas();
            DateTime oldDate = DateTime.Parse(savedtime);
            TimeSpan difference = oldDate - DateTime.Now;
            if (difference.TotalSeconds > 0) {
                AsignarBloqueado(true);
            }
            else {
                AsignarBloqueado(false);
            }
        }
    }

    bool IsPointerOverUIObject() {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0) {
            if (results[0].gameObject.name == "BotonMonedasPubli") {
                return true;
            }
            else {
                return false;
            }
            
        }
        else {
            return false;
        }
    }

    public void TocandoVideoPubliMonedas() {
        // Only the press requires visible; the release handler below does not check it.
        if (!bloqueado && !botonTocado && visible) {
            GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, GetComponent<RectTransform>().localScale.z);
            Image fondoNaranja = this.transform.GetChild(0).GetComponent<Image>();
            fondoNaranja.color = new Vector4(100.0f / 255.0f, 100.0f / 255.0f, 100.0f / 255.0f, 1.0f);
            Text textoPubli = this.transform.GetChild(0).GetChild(0).GetComponent<Text>();
            textoPubli.color = new Vector4(100.0f / 255.0f, 100.0f / 255.0f, 100.0f / 255.0f, 1.0f);
            Image moneda = this.transform.GetChild(0).GetChild(1).GetComponent<Image>();
            moneda.color = new Vector4(100.0f / 255.0f, 100.0f / 255.0f, 100.0f / 255.0f, 1.0f);

            if (GetComponent<AudioSource>()) {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public void BotonVideoPubliMonedasTocado() {
        if (!bloqueado && !botonTocado) {
            GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, GetComponent<RectTransform>().localScale.z);

            if (IsPointerOverUIObject()) {
                if (GameObject.Find("CanvasMenuPersonaje")) {
                    // The copy of canvas child 6 is parented to the same canvas with the
                    // template's position and scale, then activated, since the template itself may
                    // be inactive.
                    GameObject obj = (GameObject)Instantiate(GameObject.Find("CanvasMenuPersonaje").transform.GetChild(6).gameObject);
                    obj.transform.SetParent(GameObject.Find("CanvasMenuPersonaje").gameObject.transform);
                    obj.transform.position = GameObject.Find("CanvasMenuPersonaje").transform.GetChild(6).transform.position;
                    obj.transform.localScale = GameObject.Find("CanvasMenuPersonaje").transform.GetChild(6).transform.localScale;
                    obj.SetActive(true);
                }
                Image fondoNaranja = this.transform.GetChild(0).GetComponent<Image>();
                fondoNaranja.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
                Text textoPubli = this.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                textoPubli.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
                Image moneda = this.transform.GetChild(0).GetChild(1).GetComponent<Image>();
                moneda.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);

                // Locks at once in this frame, without waiting for Update to read the saved time.
                this.transform.GetChild(1).gameObject.SetActive(true);
                bloqueado = true;
                DateTime d = DateTime.Now;
                // The lock lasts 100 seconds from now, saved in local time as a culture-formatted
                // string.
                DateTime newDate = d.AddSeconds(100);
                string valor = newDate.ToString();

                if (FindObjectOfType(typeof(DataManager))) {
                    ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTiempoBloqueoPubliMonedas(valor);
                }
            }
            else {
                Image fondoNaranja = this.transform.GetChild(0).GetComponent<Image>();
                fondoNaranja.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
                Text textoPubli = this.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                textoPubli.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
                Image moneda = this.transform.GetChild(0).GetChild(1).GetComponent<Image>();
                moneda.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            }
        }
    }

    /// <summary>
    /// Keeps child 1 active exactly while the button is locked.
    /// </summary>
    private void AsignarBloqueado(bool valor) {
        bloqueado = valor;
        
        if (bloqueado) {
            this.transform.GetChild(1).gameObject.SetActive(true);
        }
        else {
            this.transform.GetChild(1).gameObject.SetActive(false);
        }
    }
}
