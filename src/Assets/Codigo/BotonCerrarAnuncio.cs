/*
 * Closes an ad overlay through a close button. TocandoBotonCerrarAnuncio shrinks the button on
 * press. BotonQuitarCerrarAnuncioTocado restores its size on release, and if the pointer is still
 * over the object named BotonCerrarAnuncio, it hides every child of AnuncioMountain and loads a
 * menu scene chosen from DataManager's level. botonTocado latches after the first accepted
 * release, so later presses do nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class BotonCerrarAnuncio : MonoBehaviour {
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

        // Only the topmost raycast hit counts, so a UI element drawn above the button makes this
        // false even inside the button's area.
        if (results.Count > 0) {
            if (results[0].gameObject.name == "BotonCerrarAnuncio") {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    public void TocandoBotonCerrarAnuncio () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (0.8f, 0.8f, _transform.localScale.z);
            }
        }
    }

    public void BotonQuitarCerrarAnuncioTocado () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);
                if (IsPointerOverUIObject ()) {
                    // Set before the coroutine starts so that a second release cannot load a scene
                    // twice.
                    botonTocado = true;
                    StartCoroutine (QuitarAnuncio ());
                }
            }
        }
    }

    IEnumerator QuitarAnuncio () {
        // Deactivates each child but leaves AnuncioMountain itself active.
        if (GameObject.Find ("AnuncioMountain")) {
            Transform transformPadre = GameObject.Find ("AnuncioMountain").transform;
            for (int i = 0; i < transformPadre.childCount; i++) {
                transformPadre.GetChild (i).gameObject.SetActive (false);
            }
        }

        // With no DataManager in the scene, nameLevel stays empty and the else branch loads
        // MenuInicio.
        string nameLevel = string.Empty;
        if (FindObjectOfType (typeof (DataManager))) {
            // Miramos en el dataManager el nivel por el que vamos
            nameLevel = ((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveLevel ();
        }

        // Only the exact string Level1 goes to MenuIntro; any other level, Level10 included, goes
        // to MenuInicio.
        if (nameLevel == "Level1") {
            SceneManager.LoadScene ("MenuIntro");
        } else {
            SceneManager.LoadScene ("MenuInicio");
        }

        yield return null;
    }
}
