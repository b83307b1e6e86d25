using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonMenuOpciones : MonoBehaviour {
    private Image imagenBoton;
    private RectTransform _transform;
    // Indica si el boton esta bloqueado
    private bool bloqueado;
    // Indica si el boton se ha hecho click
    private bool botonTocado;
    // Indica el opacity de la imagen del boton en el movimiento para recuperarlo
    private float opacityBoton;

    // Se ejecuta al empezar
    void Start () {
        // Obtenemos la imagen del boton para cambiar el color cuando lo pulsemos
        imagenBoton = transform.GetChild (0).GetComponent <Image> ();
        // Obtenemos la opacidad de la imagen
        opacityBoton = imagenBoton.color.a;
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
            if (results[0].gameObject.name == "BotonMenuOpciones") {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    public void TocandoBotonMenuOpciones () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (0.9f, 0.9f, _transform.localScale.z);
                imagenBoton.color = new Vector4 (100f / 255f, 100f / 255f, 100f / 255f, opacityBoton);
                if (GetComponent <AudioSource> ()) {
                    GetComponent <AudioSource> ().Play ();
                }
            }
        }
    }

    public void BotonMenuOpcionesTocado () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);
                imagenBoton.color = new Vector4 (1f, 1f, 1f, opacityBoton);
                if (IsPointerOverUIObject ()) {
                    // Buscamos si exite algno de los controladores para utilizar su funcion
                    if (FindObjectOfType (typeof (OpcionesController))) {
                        ((OpcionesController) FindObjectOfType (typeof (OpcionesController))).IniciarOpciones ();
                    }
                }
            }
        }
    }

    // Posibilita el bloqueo de el boton
    public void Bloquear (bool valor) {
        bloqueado = valor;
    }
}
