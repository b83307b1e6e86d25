/*
 * Handles a button that opens the credits. Pressing shrinks it to 90%, tints its first child's
 * image grey while keeping the original alpha, and plays any attached AudioSource. Releasing
 * restores size and colour and, only if the topmost UI hit under the pointer is named
 * BotonOpcionesCreditos, calls IniciarCreditos on a CreditosController in the scene if one exists.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class BotonOpcionesCreditos : MonoBehaviour
{
    private bool bloqueado, botonTocado;

    private Image imagenBoton;

    private RectTransform _transform;

    private float opacityBoton;


    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        // Saved so press and release can change the RGB while keeping the image's original
        // transparency.
        opacityBoton = imagenBoton.color.a;

        _transform = GetComponent<RectTransform>();

    }

    /// <summary>
    /// Compares only the first raycast result, the topmost UI object under the pointer; anything
    /// layered above the button makes this false.
    /// </summary>
    bool IsPointerOverUIObject()
    {  //Comprobador de telefono sin raton.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonOpcionesCreditos")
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


    public void TocandoBotonOpcionesCreditos()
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
    public void BotonOpcionesCreditosTocado()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                // The visual reset happens before the hit test, so a release dragged off the
                // button still restores it.
                _transform.localScale = new Vector3(1, 1, _transform.localScale.z);
                imagenBoton.color = new Vector4(1, 1, 1, opacityBoton);
                if (IsPointerOverUIObject())
                {
                    if (FindObjectOfType(typeof(CreditosController)) != null)
                    {
                        ((CreditosController)FindObjectOfType(typeof(CreditosController))).IniciarCreditos();
                    }
                }
            }

        }
    }
}
