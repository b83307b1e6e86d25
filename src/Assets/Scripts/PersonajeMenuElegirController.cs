/*
 * A character-selection menu button. On start it reads the unlock, purchase and current-choice
 * flags from a DataManager to decide whether the button looks unlocked, shows the character in
 * colour and carries the selection marker. On release of a press, it checks with a UI raycast that
 * the pointer is still on the button. It then clears the marker on every child of the object named
 * "Container", marks itself and stores its character type in DataManager. Start must run first,
 * because it caches the image references the other methods use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PersonajeMenuElegirController : MonoBehaviour {
    public string nombreBoton;
    public int tipoPersonaje;

    public Sprite botonDesbloqueado;
    public Sprite personajeColor;

    private Image imagenBoton;
    private RectTransform _transform;
    /// <summary>
    /// True only when both the unlocked flag and the bought flag equal 1; both press handlers do
    /// nothing while it is false.
    /// </summary>
    private bool desbloqueado;
    private bool seleccionado;

    void Start() {
        _transform = GetComponent<RectTransform>();
        imagenBoton = this.transform.GetChild(0).GetComponent<Image>();

        // With no DataManager in the scene, desbloqueado and seleccionado stay false, so the
        // button never reacts to presses.
        if (FindObjectOfType(typeof(DataManager))) {
            if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonajeDesbloqueado(tipoPersonaje) == 1) {

                if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonajeComprado(tipoPersonaje) == 1) {
                    desbloqueado = true;
                }

                if (desbloqueado) {
                    GetComponent<Image>().raycastTarget = true;
                    imagenBoton.sprite = botonDesbloqueado;
                    imagenBoton.transform.GetChild(0).GetComponent<Image>().sprite = personajeColor;
                    if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje() == tipoPersonaje) {
                        seleccionado = true;
                        imagenBoton.transform.GetChild(1).gameObject.SetActive(true);
                    }
                }
            }
            else {
                // Characters not yet unlocked get their picture tinted solid black. Unlocked but
                // unbought ones keep their sprites unchanged.
                imagenBoton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
            }
        }     
    }


    /// <summary>
    /// Returns true only when the first raycast hit has the GameObject name nombreBoton. A release
    /// away from the button, or over another element hit first, therefore cancels the choice.
    /// </summary>
    bool IsPointerOverUIObject() {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0) {
            if (results[0].gameObject.name == nombreBoton) {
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

    public void TocandoBotonElegirPersonaje() {
        if (desbloqueado && !seleccionado) {
            // Pressed look: 90% scale (z kept) and a grey tint of 180/255, about 0.71 per channel.
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBoton.color = new Vector4(180.0f / 255.0f, 180.0f / 255.0f, 180.0f / 255.0f, 1.0f);
        } 
    }

    public void BotonElegirPersonajeTocado() {
        if (desbloqueado && !seleccionado) {
            // Scale and colour are restored before the pointer check, so the button resets even
            // when the release is cancelled.
            _transform.localScale = new Vector3(1.0f, 1.0f, _transform.localScale.z);
            imagenBoton.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);

            if (IsPointerOverUIObject()) {
                GameObject container = null;

                if (GameObject.Find("Container")) {
                    container = GameObject.Find("Container").gameObject;
                }

                // Clears every button under Container, this one included, before marking this one,
                // so exactly one shows the marker.
                for (int i = 0; i < container.transform.childCount; i++) {
                    container.transform.GetChild(i).GetComponent<PersonajeMenuElegirController>().AsignarSeleccionado(false);
                }

                seleccionado = true;
                imagenBoton.transform.GetChild(1).gameObject.SetActive(true);

                if (FindObjectOfType(typeof(DataManager))) {
                    ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTipoPersonaje(tipoPersonaje);
                }

                if (GetComponent<AudioSource>()) {
                    GetComponent<AudioSource>().Play();
                }
            }
        }
    }

    /// <summary>
    /// Passing false also hides the marker (child 1); passing true only sets the flag without
    /// showing it.
    /// </summary>
    public void AsignarSeleccionado(bool valor) {
        seleccionado = valor;

        if (!seleccionado) {
            imagenBoton.transform.GetChild(1).gameObject.SetActive(false);
        }
    }

    public bool DevuelveSeleccionado() {
        return seleccionado;
    }

    /// <summary>
    /// Unlocks and selects at once, doing what Start's unlocked path and a successful release do,
    /// but with no pointer check and no sound.
    /// </summary>
    public void DesbloquearPersonaje() {
        desbloqueado = true;
        GetComponent<Image>().raycastTarget = true;
        imagenBoton.sprite = botonDesbloqueado;
        imagenBoton.transform.GetChild(0).GetComponent<Image>().sprite = personajeColor;

        GameObject container = null;

        if (GameObject.Find("Container")) {
            container = GameObject.Find("Container").gameObject;
        }

        for (int i = 0; i < container.transform.childCount; i++) {
            container.transform.GetChild(i).GetComponent<PersonajeMenuElegirController>().AsignarSeleccionado(false);
        }

        seleccionado = true;
        imagenBoton.transform.GetChild(1).gameObject.SetActive(true);

        if (FindObjectOfType(typeof(DataManager))) {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTipoPersonaje(tipoPersonaje);
        }
    }
}
