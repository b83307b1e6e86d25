/*
 * Drives a UI button that opens a character menu. A press shrinks and darkens the button's first
 * child image and plays its sound. The release restores the button and, if the topmost UI hit is
 * still this button, activates every child of CanvasMenuPersonaje, zooms and lowers the main
 * camera, and clears the notification badge through DataManager. Start records the camera's
 * orthographic size and position so that QuitarMenuPersonaje can put them back later. Bloquear
 * disables both handlers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class BotonMenuPersonaje : MonoBehaviour
{
    private bool bloqueado, botonTocado;

    private Image imagenBoton;

    private RectTransform _transform;

    /// <summary>
    /// Captured once in Start, before any zoom, and written back by AlejarZoomCamara.
    /// </summary>
    private float sizeCamara;

    private Vector3 posCamara;

    private float opacityBoton;

    /// <summary>
    /// Set when DataManager reports a pending notification; it shows child 1 as a badge and tells
    /// CargarMenuPersonaje to clear the badge when the menu opens.
    /// </summary>
    private bool iconoNotificacionActivo;

    // Use this for initialization
    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        opacityBoton = imagenBoton.color.a;

        _transform = GetComponent<RectTransform>();

        sizeCamara = Camera.main.orthographicSize;
        posCamara = Camera.main.transform.position;

        if (FindObjectOfType(typeof(DataManager)) != null)
        {
            if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveNotificacionMenuPersonaje())
            {
                iconoNotificacionActivo = true;
            }

        }

        if (iconoNotificacionActivo)
        {
            transform.GetChild(1).gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Raycasts all UI under the current pointer position and returns true only if the topmost hit
    /// is named exactly BotonMenuPersonaje, so releasing after dragging off the button does not
    /// open the menu.
    /// </summary>
    bool IsPointerOverUIObject()
    {  //Comprobador de telefono sin raton.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonMenuPersonaje")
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


    public void TocandoBotonMenuPersonaje()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
                // A grey tint of 100/255, about 0.39, that keeps the alpha read in Start, so a
                // semi-transparent button stays equally transparent while pressed.
                imagenBoton.color = new Vector4(100 / 255.0f, 100 / 255.0f, 100 / 255.0f, opacityBoton);
                if (GetComponent<AudioSource>() != null)
                {
                    GetComponent<AudioSource>().Play();
                }

            }

        }
    }
    public void BotonMenuPersonajeTocado()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                _transform.localScale = new Vector3(1, 1, _transform.localScale.z);
                imagenBoton.color = new Vector4(1, 1, 1, opacityBoton);

                if (IsPointerOverUIObject())
                {
                    StartCoroutine(CargarMenuPersonaje());

                }
            }



        }
    }

    IEnumerator CargarMenuPersonaje()
    {
        if (GameObject.Find("CanvasVidas") != null)
        {
            // Hides the first child of CanvasVidas while the character menu is open.
            GameObject CanvasVidas = GameObject.Find("CanvasVidas");
            GameObject barraCron = CanvasVidas.transform.GetChild(0).gameObject;
            barraCron.SetActive(false);

        }



        // An active object named CanvasMenuPersonaje must exist, because Find only returns active
        // objects and a null result would throw on this line.
        GameObject canvasMenuPerson = GameObject.Find("CanvasMenuPersonaje").gameObject;

        for (int i = 0; i < canvasMenuPerson.transform.childCount; i++)
        {
            canvasMenuPerson.transform.GetChild(i).gameObject.SetActive(true);
        }

        StartCoroutine(IniciarZoomCamara());

        if (FindObjectOfType(typeof(DataManager)) != null)
        {
            if (iconoNotificacionActivo)
            {
                transform.GetChild(1).gameObject.SetActive(false);
                ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarNotificacionMenuPersonaje(false);

            }

            // The explanation is shown only once: its children are activated while DataManager
            // reports it unseen, and the flag is then set so later openings skip it.
            if (GameObject.Find("CanvasExplicacionMenuPersonajes") != null)
            {
                if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveExplicacionMenuPersonaje() == false)
                {
                    GameObject canvasExplicacion = GameObject.Find("CanvasExplicacionMenuPersonajes");

                    for (int i = 0; i < canvasExplicacion.transform.childCount; i++)
                    {
                        canvasExplicacion.transform.GetChild(i).gameObject.SetActive(true);
                    }
                    ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarExplicacionMenuPersonaje(true);

                }
            }


        }

        yield return null;
    }

    IEnumerator IniciarZoomCamara()
    {
        float cantidadZoom = 3.8f;

        // Height over width is formatted to two decimals in the invariant culture, so the string
        // compare does not depend on the device's decimal separator; for example, 2340/1080 =
        // 2.1666… gives "2.17".
        float aspectRatio = (float)Screen.height / Screen.width;
        string aspectR = aspectRatio.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        if (aspectR == "2.17" || aspectR == "2.16")
        {
            cantidadZoom = 3.8f;

        }


        // Locks CameraFollow so it does not pull the camera off the zoomed view; AlejarZoomCamara
        // unlocks it after restoring the camera.
        Camera.main.GetComponent<CameraFollow>().AsignaCamaraBloqueada(true);

        Camera.main.orthographicSize = cantidadZoom;
        // Shifts the camera down 2 world units from wherever it currently is.
        Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y - 2, Camera.main.transform.position.z);



        yield return null;
    }

    public void QuitarMenuPersonaje()
    {
        StartCoroutine(AlejarZoomCamara());

    }

    IEnumerator AlejarZoomCamara()
    {

        // Restores the values saved in Start rather than undoing the offset, so any camera
        // movement since Start is discarded too.
        Camera.main.orthographicSize = sizeCamara;
        Camera.main.transform.position = new Vector3(posCamara.x, posCamara.y, posCamara.z);
        Camera.main.GetComponent<CameraFollow>().AsignaCamaraBloqueada(false);

        yield return null;

    }

    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }

}
