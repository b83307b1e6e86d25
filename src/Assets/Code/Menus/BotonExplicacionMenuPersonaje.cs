/*
 * Handles the OK button of the character-menu explanation panel. A press darkens the button image
 * and label, and a release over the button closes the panel by deactivating every child of
 * CanvasExplicacionMenuPersonajes. After a successful release botonTocado stays true, so the
 * button ignores all later presses, and Bloquear lets other code switch it off and on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonExplicacionMenuPersonaje : MonoBehaviour
{
    Image imagenBotonExplicacion;
    Text textoBotonExplicacion;
    bool bloqueado;
    /// <summary>
    /// Set once the panel is closed and never cleared in this class, so the button acts only once.
    /// </summary>
    bool botonTocado;
    RectTransform _transform;

    void Start()
    {
        imagenBotonExplicacion = transform.GetChild(0).GetComponent<Image>();
        textoBotonExplicacion = transform.GetChild(0).GetChild(0).GetComponent<Text>();
        _transform = transform.GetComponent<RectTransform>();
        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.mensajeOk;
    }

    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            // Only a topmost raycast hit named BotonExplicacionMenuPersonajes counts as a release
            // on the button.
            if (results[0].gameObject.name == "BotonExplicacionMenuPersonajes")
            {
                return true;
            }
            else return false;
        }
        else return false;
    }

    public void TocandoBotonEmpezarPartida()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBotonExplicacion.color = new Vector4(100f / 255f, 100f / 255f, 100f / 255f, 255f / 255f);
            textoBotonExplicacion.color = new Vector4(100f / 255f, 100f / 255f, 100f / 255f, 255f / 255f);
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }
    public void BotonEmpezarPartidaTocado()
    {
        if (!bloqueado && !botonTocado)
        {
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            // On a real click the dark tint is kept while the panel is hidden; otherwise image and
            // text go back to white.
            if (IsPointerOverUIObject())
            {
                botonTocado = true;
                // The coroutine is started by its name as a string, so renaming
                // CerrarExplicacionMenuPersonaje breaks this call without a compile error.
                StartCoroutine("CerrarExplicacionMenuPersonaje");
            }
            else
            {
                imagenBotonExplicacion.color = new Vector4(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
                textoBotonExplicacion.color = new Vector4(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
            }
        }
    }
    IEnumerator CerrarExplicacionMenuPersonaje()
    {
        // All children are deactivated within one frame, before the yield; the canvas object
        // itself stays active.
        for (int i = 0; i < GameObject.Find("CanvasExplicacionMenuPersonajes").transform.childCount; i++)
        {
            GameObject.Find("CanvasExplicacionMenuPersonajes").transform.GetChild(i).gameObject.SetActive(false);
        }
        yield return null;
    }

    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }
}
