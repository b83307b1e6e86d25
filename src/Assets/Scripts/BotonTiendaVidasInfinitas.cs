/*
 * Runs the shop button for infinite lives, with the same press and release handling as the coin
 * button. Start asks DataManager whether infinite lives are already owned; if they are, it locks
 * the button, shows its last child and relabels it with the "bought" word. AsignarVidasInfinitas
 * finishes a purchase: it swaps the shop's last child for child 4, saves the flag in DataManager,
 * hides the first child of CanvasVidas, and applies the same bought state. Two real seconds later,
 * child 4 is hidden again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class BotonTiendaVidasInfinitas : MonoBehaviour
{
    bool bloqueado;
    bool botonTocado;
    Image imagenBoton;
    RectTransform _transform;
    /// <summary>
    /// Read once in Start. Only values 1 and 3 change the font size of the bought label;
    /// AsignarVidasInfinitas reuses the stored value.
    /// </summary>
    int idioma;
    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        _transform = GetComponent<RectTransform>();

        idioma = LocalizationGame.DevuelveLenguaje();
        // With no DataManager in the scene, the button stays unlocked and unmarked, even if lives
        // were bought earlier.
        if (FindObjectOfType(typeof(DataManager)))
        {
            if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveVidasInfinitas())
            {
                bloqueado = true;
                // The last child is the bought marker; AsignarVidasInfinitas repeats these steps,
                // so a reloaded purchase and a new one look the same.
                transform.GetChild(transform.childCount-1).gameObject.SetActive(true);

                // Modificar el texto del boton a comprado
                transform.GetChild(0).GetChild(4).GetComponent<Text>().text = LocalizationGame.palabraComprado;
                // Value 1 gives size 30, value 3 gives 36, and any other value keeps the size set
                // on the Text.
                if (idioma == 1)
                {
                    transform.GetChild(0).GetChild(4).GetComponent<Text>().fontSize = 30;
                }
                else
                {
                    if (idioma == 3)
                    {
                        transform.GetChild(0).GetChild(4).GetComponent<Text>().fontSize = 36;
                    }
                }
            }
        }

        // The title is set on every Start, whether or not the lives are owned.
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.textoPalabraVidasInfinitas1 + " " + LocalizationGame.textoPalabraVidasInfinitas2;
    }
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            // This is matched by name, so renaming the GameObject stops purchases from starting.
            if (results[0].gameObject.name == "BotonTiendaVidasInfinitas")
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
    public void TocandoBotonVidasInfinitas()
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
    public void BotonVidasInfinitasTocado()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            imagenBoton.color = new Vector4(1f, 1f, 1f, 1f);
            if (IsPointerOverUIObject())
            {
                CompruebaComprarVidasInfinitas();
            }
        }
    }
    void CompruebaComprarVidasInfinitas()
    {
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        // This shows the shop's last child while the purchase runs; AsignarVidasInfinitas hides
        // it.
        canvasTien.transform.GetChild(canvasTien.transform.childCount - 1).gameObject.SetActive(true);
        if (FindObjectOfType(typeof(Purchaser)))
        {
            ((Purchaser)FindObjectOfType(typeof(Purchaser))).BuyVidasInfinitas();
        }
    }
    public void AsignarVidasInfinitas()
    {
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        // The shop needs at least five children; child 4 stays visible until the coroutine below
        // hides it.
        canvasTien.transform.GetChild(4).gameObject.SetActive(true);
        canvasTien.transform.GetChild(canvasTien.transform.childCount - 1).gameObject.SetActive(false);
        if (FindObjectOfType(typeof(DataManager)))
        {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarVidasInfinitas(true);
        }
        // GameObject.Find only returns active objects, so CanvasVidas must be active in the scene
        // at this point.
        GameObject canvasVid = GameObject.Find("CanvasVidas").gameObject;
        canvasVid.transform.GetChild(0).gameObject.SetActive(false);
        
        // Locking here stops a second purchase from this button until Bloquear(false) is called.
        bloqueado = true;
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);

        // Modificar el texto del boton a comprado
        transform.GetChild(0).GetChild(4).GetComponent<Text>().text = LocalizationGame.palabraComprado;
        if (idioma == 1)
        {
            transform.GetChild(0).GetChild(4).GetComponent<Text>().fontSize = 30;
        }
        else
        {
            if (idioma == 3)
            {
                transform.GetChild(0).GetChild(4).GetComponent<Text>().fontSize = 36;
            }
        }

        StartCoroutine(QuitarFondoVidasCompradasHecho());
    }
    IEnumerator QuitarFondoVidasCompradasHecho()
    {
        // The wait is in real time, so a paused game does not delay it; the purchase itself is
        // already saved above, and this only hides child 4.
        yield return new WaitForSecondsRealtime(2);
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        canvasTien.transform.GetChild(4).gameObject.SetActive(false);
    }
    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }
}
