/*
 * Runs an icon button that opens an external URL. A press shrinks it to 90%. A release restores
 * full size and, if the topmost UI raycast hit is still the object named BotonIconoMountain,
 * starts a coroutine that calls Application.OpenURL. Releasing after dragging off the button
 * therefore restores the scale without opening anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class BotonAnuncioMountain : MonoBehaviour {
    private RectTransform _transform;
    // Indica si el boton esta bloqueado
    private bool bloqueado;
    // Indica si el boton se ha hecho click
    private bool botonTocado;

    // Se ejecuta al empezar
    void Start () {
        // Obtenemos el componente RectTransform
        _transform = this.transform.GetComponent <RectTransform> ();
    }

    // Indica si se esta pulsando la imagen del boton
    private bool IsPointerOverUIObject () {
        PointerEventData eventDataCurrentPosition = new PointerEventData (EventSystem.current);
        eventDataCurrentPosition.position = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult> ();
        EventSystem.current.RaycastAll (eventDataCurrentPosition, results);

        if (results.Count > 0) {
            // This name must match the button's GameObject name in the scene; renaming the object
            // makes every release fail this test.
            if (results[0].gameObject.name == "BotonIconoMountain") {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    public void TocandoBotonIconoMountain () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (0.9f, 0.9f, _transform.localScale.z);
            }
        }
    }

    public void BotonIconoMountainTocado () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);
                if (IsPointerOverUIObject ()) {
                    StartCoroutine (CargarAppMountain ());
                }
            }
        }
    }

    IEnumerator CargarAppMountain () {
        // The URL opens on the coroutine's first step; the yield only ends it.
        Application.OpenURL ("market://details?id=com.examplestudio.MountainClimber");
        yield return null;
    }
}
