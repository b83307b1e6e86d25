/*
 * Closes the character-selection menu from a UI button. A press shrinks and greys the button. A
 * release only counts when the topmost UI hit under the pointer is the object named
 * "BotonQuitarMenuPersonaje"; it then runs a coroutine that shows only the character stored in
 * DataManager and pauses the player. The coroutine then compares that character with
 * tipoPersonaje, read once in Start: if they differ the level restarts, otherwise the menu canvas
 * is hidden and touch input is bound to the player again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonQuitarMenuPersonajeController : MonoBehaviour {
    private bool bloqueado;
    private bool botonTocado;
    private Image imagenBoton;
    private RectTransform _transform;
    /// <summary>
    /// Character index captured at Start; it is the baseline that later decides between restarting
    /// the level and just closing the menu.
    /// </summary>
    private int tipoPersonaje;   

    void Start () {
        imagenBoton = this.transform.GetChild(0).GetComponent<Image>();
        _transform = GetComponent<RectTransform>();

        if (FindObjectOfType(typeof(DataManager))) {
            tipoPersonaje = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje();
        }
    }


    /// <summary>
    /// Raycasts every UI element under the mouse position and checks only the first, topmost
    /// result, so a release over an overlapping element in front of the button returns false.
    /// </summary>
    bool IsPointerOverUIObject() {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0) {
            if (results[0].gameObject.name == "BotonQuitarMenuPersonaje") {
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

    public void TocandoBotonQuitarMenuPersonaje() {
        // Presses are ignored while a release is being handled, so the shrink, tint and sound do
        // not repeat.
        if (!bloqueado && !botonTocado) {
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBoton.color = new Vector4(180.0f / 255.0f, 180.0f / 255.0f, 180.0f / 255.0f, 1.0f);

            if (GetComponent<AudioSource>()) {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public void BotonQuitarMenuPersonajeTocado() {
        if (!bloqueado && !botonTocado) {
            _transform.localScale = new Vector3(1.0f, 1.0f, _transform.localScale.z);

            // Scale is restored first so the button looks normal whether or not the release
            // counts; a release off the button only resets the colour.
            if (IsPointerOverUIObject()) {
                botonTocado = true;
                StartCoroutine(QuitarMenuPersonaje());

            }
            else {
                imagenBoton.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
            }
        }
    }

    private IEnumerator QuitarMenuPersonaje() {
        imagenBoton.color = new Vector4(255.0f / 255.0f, 255.0f / 255.0f, 255.0f / 255.0f, 1.0f);
        // StartCoroutine runs the body synchronously up to the first yield, so the flag is cleared
        // before the rest of the work in this same call.
        botonTocado = false;

        if (FindObjectOfType(typeof(DataManager)) && !((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveVidasInfinitas() && GameObject.Find("CanvasVidas")) {
            GameObject.Find("CanvasVidas").transform.GetChild(0).gameObject.SetActive(true);
        }

        if (FindObjectOfType(typeof(TextoNombreMenuPersonaje))) {
            ((TextoNombreMenuPersonaje)FindObjectOfType(typeof(TextoNombreMenuPersonaje))).QuitarNombre();
        }

        // Falls back to the Start value when no DataManager exists; otherwise the currently stored
        // character is used.
        int charSeleccionado = tipoPersonaje;

        if (FindObjectOfType(typeof(DataManager))) {
            charSeleccionado = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje();
        }

        GameObject seleccionPer = GameObject.Find("SeleccionPersonaje").gameObject;

        // Every character under SeleccionPersonaje is deactivated and then only the chosen index
        // is activated; that index must be below childCount.
        for (int i = 0; i < seleccionPer.transform.childCount; i++) {
            seleccionPer.transform.GetChild(i).gameObject.SetActive(false);
        }

        seleccionPer.transform.GetChild(charSeleccionado).gameObject.SetActive(true);

        SpriteRenderer sprBase = seleccionPer.transform.GetChild(charSeleccionado).GetChild(0).GetComponent<SpriteRenderer>();
        // Alpha 0 hides the base sprite while keeping its RGB values.
        sprBase.color = new Color(sprBase.color.r, sprBase.color.g, sprBase.color.b, 0.0f);

        // Every child of the character's first child is deactivated except indices 2 and 3. For
        // example, with 5 children, 0, 1 and 4 go off.
        for (int i = 0; i < seleccionPer.transform.GetChild(charSeleccionado).GetChild(0).transform.childCount; i++) {
            switch (i) {
                case 3:
                    break;
                case 2:
                    break;
                default:
                    seleccionPer.transform.GetChild(charSeleccionado).GetChild(0).transform.GetChild(i).gameObject.SetActive(false);
                    break;

            }
        }

        CheckPause._instance.GetComponent<CheckPause>().PausarPlayer();

        if (FindObjectOfType(typeof(DataManager))) {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTipoPersonaje(charSeleccionado);
        }

        if (FindObjectOfType(typeof(DataManager)) && FindObjectOfType(typeof(ScrollSnapRect))) {
            ((ScrollSnapRect)FindObjectOfType(typeof(ScrollSnapRect))).SetPage(((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje());
        }

        bool reiniciar = false;

        // Restart only when DataManager exists and its character differs from the Start value; for
        // example, Start read 1 and DataManager now holds 2. With no DataManager the menu is
        // always just closed.
        if (FindObjectOfType(typeof(DataManager)) && tipoPersonaje != ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje()) {
            reiniciar = true;
        }

        if (reiniciar) {
            if (FindObjectOfType(typeof(GameControl))) {
                ((GameControl)FindObjectOfType(typeof(GameControl))).ReiniciarNivel();
            }
        }
        else {
            GameObject canvasPer = GameObject.Find("CanvasMenuPersonaje").gameObject;

            for (int i = 0; i < canvasPer.transform.childCount; i++) {
                canvasPer.transform.GetChild(i).gameObject.SetActive(false);
            }

            if (FindObjectOfType(typeof(TouchController))) {
                ((TouchController)FindObjectOfType(typeof(TouchController))).AsignarPlayer(((PlayerController)FindObjectOfType(typeof(PlayerController))));
            }

            if (FindObjectOfType(typeof(BotonMenuPersonaje))) {
                ((BotonMenuPersonaje)FindObjectOfType(typeof(BotonMenuPersonaje))).QuitarMenuPersonaje();
            }
        }

        // All work above happens before this yield, on the frame the release was handled.
        yield return null;
    }
}
