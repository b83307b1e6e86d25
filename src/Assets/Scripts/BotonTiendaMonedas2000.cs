/*
 * Runs a shop button that buys 2000 coins. Pressing it shrinks and darkens the button and plays
 * its AudioSource if one is attached. Releasing it restores the look, and if the pointer is still
 * over this button, it shows the last child of CanvasTienda and asks Purchaser for the coins.
 * AsignarMonedas2000 finishes a purchase by swapping that child for child 5, then, two real
 * seconds later, hiding it and adding 2000 to ActualizarMonedasTienda. Bloquear turns both press
 * handlers on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonTiendaMonedas2000 : MonoBehaviour
{
    /// <summary>
    /// While true, both press handlers do nothing, so the button neither changes look nor starts a
    /// purchase; only Bloquear sets it.
    /// </summary>
    bool bloqueado;
    bool botonTocado;
    Image imagenBoton;
    RectTransform _transform;

    void Start()
    {
        // The tint goes on the first child's Image, not on this object, so the hierarchy must keep
        // that image at index 0.
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        _transform = GetComponent<RectTransform>();
    }
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            // Only the topmost raycast hit counts, and it is matched by name, so a renamed button
            // or another UI element drawn above it cancels the purchase on release.
            if (results[0].gameObject.name == "BotonTiendaMonedas2000")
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
    public void TocandoBotonMonedas2000()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            // 100/255 gives a grey of about 0.39 on each channel, at 0.9 alpha.
            imagenBoton.color = new Vector4(100 / 255f, 100 / 255f, 100 / 255f, 0.9f);
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
    public void BotonMonedas2000Tocado()
    {
        if (!bloqueado && !botonTocado)
        {
            // The look is restored before the pointer check, so it returns to normal even when the
            // release cancels the purchase.
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            imagenBoton.color = new Vector4(1f, 1f, 1f, 1f);
            if (IsPointerOverUIObject())
            {
                CompruebaComprarMonedas2000();
            }
        }
    }
    void CompruebaComprarMonedas2000()
    {
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        // The last child of CanvasTienda is shown before the purchase request; AsignarMonedas2000
        // hides it again.
        canvasTien.transform.GetChild(canvasTien.transform.childCount - 1).gameObject.SetActive(true);
        if (FindObjectOfType(typeof(Purchaser)))
        {
            ((Purchaser)FindObjectOfType(typeof(Purchaser))).BuyCoins1();
        }
    }
    public void AsignarMonedas2000()
    {
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        canvasTien.transform.GetChild(5).gameObject.SetActive(true);
        canvasTien.transform.GetChild(canvasTien.transform.childCount - 1).gameObject.SetActive(false);
        StartCoroutine(QuitarFondoMonedas2000CompradasHecho());
    }
    IEnumerator QuitarFondoMonedas2000CompradasHecho()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the two seconds pass even while the
        // game is paused; the coins are added only after this wait, and only if an
        // ActualizarMonedasTienda exists.
        yield return new WaitForSecondsRealtime(2);
        GameObject canvasTien = GameObject.Find("CanvasTienda").gameObject;
        canvasTien.transform.GetChild(5).gameObject.SetActive(false);
        if (FindObjectOfType(typeof(ActualizarMonedasTienda)))
        {
            ((ActualizarMonedasTienda)FindObjectOfType(typeof(ActualizarMonedasTienda))).SumarCantidad(2000);
        }
    }
    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }
}
