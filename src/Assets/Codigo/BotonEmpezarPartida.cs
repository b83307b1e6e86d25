using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotonEmpezarPartida : MonoBehaviour {
    private Image imagenBotonEmpezar;
    private Text textoBotonEmpezar;
    private RectTransform _transform;
    // Indica si el boton esta bloqueado
    private bool bloqueado;
    // Indica si el boton se ha hecho click
    private bool botonTocado;
    // Indica si estamos en el menu principal
    private bool menuPrincipal = true;

    // Se ejecuta al empezar
    void Start () {
        // Obtenemos la imagen del boton para cambiar el color cuando lo pulsemos
        imagenBotonEmpezar = transform.GetChild (0).GetComponent <Image> ();
        // Obtenemos el texto del boton para cambiar el color cuando lo pulsemos
        textoBotonEmpezar = transform.GetChild (0).GetChild (0).GetComponent <Text> ();
        // Obtenemos el componente RectTransform
        _transform = this.transform.GetComponent <RectTransform> ();
        // Obtenemos el hijo de la imagen y su texto para cambiarlo
        transform.GetChild (0).GetChild (0).GetComponent <Text> ().text = LocalizationGame.textoBotonEmpezar;
    }

    // Indica si se esta pulsando la imagen del boton
    private bool IsPointerOverUIObject () {
        PointerEventData eventDataCurrentPosition = new PointerEventData (EventSystem.current);
        eventDataCurrentPosition.position = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult> ();
        EventSystem.current.RaycastAll (eventDataCurrentPosition, results);

        if (results.Count > 0) {
            if (results[0].gameObject.name == "BotonEmpezarPartida") {
                return true;
            } else {
                return false;
            }
        } else {
            return false;
        }
    }

    public void TocandoBotonEmpezarPartida () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (0.9f, 0.9f, _transform.localScale.z);
                imagenBotonEmpezar.color = new Vector4 (100f / 255f, 100f / 255f, 100f / 255f, 1f);
                textoBotonEmpezar.color = new Vector4 (100f / 255f, 100f / 255f, 100f / 255f, 1f);
                if (GetComponent <AudioSource> ()) {
                    GetComponent <AudioSource> ().Play ();
                }
            }
        }
    }

    public void BotonEmpezarPartidaTocado () {
        if (!bloqueado) {
            if (!botonTocado) {
                _transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);
                if (IsPointerOverUIObject ()) {
                    // Comprobamos que tengamos vidas para empezar la partida
                    if (FindObjectOfType (typeof (DataManager))) {
                        if (((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveVidasInfinitas ()) {
                            StartCoroutine (EmpezarPartida ());
                        } else if (((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveVidas () > 0) {
                            StartCoroutine (EmpezarPartida ());
                        } else {
                            // No tenemos vidas cargamos la pantalla de SinVidas
                            StartCoroutine (CargarPanelSinVidas ());
                            // Cambiamos el color porke no se ha pulsado
                            imagenBotonEmpezar.color = new Vector4 (1f, 1f, 1f, 1f);
                            textoBotonEmpezar.color = new Vector4 (1f, 1f, 1f, 1f);
                        }
                    }
                } else {
                    // Cambiamos el color porke no se ha pulsado
                    imagenBotonEmpezar.color = new Vector4 (1f, 1f, 1f, 1f);
                    textoBotonEmpezar.color = new Vector4 (1f, 1f, 1f, 1f);
                }
            }
        }
    }

    // Corrutina que prepara el juego para iniciarse
    IEnumerator EmpezarPartida () {
        // Nada mas empezar restamos una vida
        if (FindObjectOfType (typeof (DataManager))) {
            // Solo quitamos una vida si no son infinitas
            if (!((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveVidasInfinitas ()) {
                ((DataManager) FindObjectOfType (typeof (DataManager))).RestarVidas (1);
                // Actualizamos la cantidad de vidas
                if (FindObjectOfType (typeof (ActualizarVidas))) {
                    ((ActualizarVidas) FindObjectOfType (typeof (ActualizarVidas))).ActualizaVidas ();
                }
                // Como al empezar la partida quitamos una vida, si las vidas son de 3, desde el principio
                // Iniciamos la cuenta desde ahora
                if (((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveVidas () <= 3) {
                    // Miramos el tiempo actual del movil
                    System.DateTime fechaEmpezar = System.DateTime.Now;
                    // Sumamos la hora al tiempo actual
                    System.DateTime fechaParaVida = fechaEmpezar.AddSeconds (3600);
                    // Lo pasamos a string para guardarlo
                    string txtFecha = fechaParaVida.ToString ();
                    // Guardamos el tiempo
                    if (FindObjectOfType (typeof (DataManager))) {
                        ((DataManager) FindObjectOfType (typeof (DataManager))).AsignarTiempoSinVidas (txtFecha);
                    }
                }
                // Bloqueamos los botones
                Bloquear (true);
                if (FindObjectOfType (typeof (BotonMenuOpciones))) {
                    ((BotonMenuOpciones) FindObjectOfType (typeof (BotonMenuOpciones))).Bloquear (true);
                }
                if (FindObjectOfType (typeof (BotonMenuPersonaje))) {
                    ((BotonMenuPersonaje) FindObjectOfType (typeof (BotonMenuPersonaje))).Bloquear (true);
                }
                if (FindObjectOfType (typeof (BotonMenuPremio))) {
                    ((BotonMenuPremio) FindObjectOfType (typeof (BotonMenuPremio))).Bloquear (true);
                }
                if (FindObjectOfType (typeof (BotonMenuTienda))) {
                    ((BotonMenuTienda) FindObjectOfType (typeof (BotonMenuTienda))).Bloquear (true);
                }
                if (FindObjectOfType (typeof (BotonMenuTwitter))) {
                    ((BotonMenuTwitter) FindObjectOfType (typeof (BotonMenuTwitter))).Bloquear (true);
                }

                yield return new WaitForSecondsRealtime (0.1f);
            }
        }

        // Indicamos que ya no estamos en el menu Principal
        menuPrincipal = false;

        // Quitamos todos los elementos del menu (titulo, imagen personaje, textos)
        GameObject cMPrincipal = GameObject.Find ("CanvasMenuPrincipal").gameObject;
        for (int i = 0; i < cMPrincipal.transform.childCount; i++) {
            cMPrincipal.transform.GetChild (i).gameObject.SetActive (false);
        }

        // Quitamos el contador de monedas
        GameObject cMonedas = GameObject.Find ("CanvasMonedas").gameObject;
        cMonedas.transform.GetChild (0).gameObject.SetActive (false);

        // Quitamos el contador de vidas
        GameObject cVidas = GameObject.Find ("CanvasVidas").gameObject;
        cVidas.transform.GetChild (0).gameObject.SetActive (false);

        // Quitamos el texto del modo asistido si lo estamos usando
        GameObject cModoAsistido = GameObject.Find ("CanvasModoAsistido").gameObject;
        cModoAsistido.transform.GetChild (0).gameObject.SetActive (false);

        // Cargamos el nombre del nivel
        if (FindObjectOfType (typeof (MostrarLevelController))) {
            ((MostrarLevelController) FindObjectOfType (typeof (MostrarLevelController))).IniciarQuitarMostrarLevel ();
        }

        // Renaudamos el player
        CheckPause._instance.GetComponent <CheckPause> ().RenaudarPlayer ();

        yield return null;
    }

    // Corrutina que carga la pantalla donde se informa de no tener vidas
    IEnumerator CargarPanelSinVidas () {
        // Cargamos el canvas de SinVidas
        GameObject cPanelSinVidas = GameObject.Find ("CanvasPanelSinVidas").gameObject;
        for (int i = 0; i < cPanelSinVidas.transform.childCount; i++) {
            cPanelSinVidas.transform.GetChild (i).gameObject.SetActive (true);
        }

        // Iniciamos las estrellas descolgandose
        if (FindObjectOfType (typeof (EstrellaCorazonesController))) {
            EstrellaCorazonesController[] estrellas = (EstrellaCorazonesController[]) FindObjectsOfType (typeof (EstrellaCorazonesController));
            foreach (EstrellaCorazonesController item in estrellas) {
                item.IniciarEstrellas ();
            }
        }

        yield return null;
    }

    // Devuelve la variable de menuPrincipal
    public bool DevuelveMenuPrincipal () {
        return menuPrincipal;
    }

    // Posibilita el bloqueo de el boton
    public void Bloquear (bool valor) {
        bloqueado = valor;
    }
}
