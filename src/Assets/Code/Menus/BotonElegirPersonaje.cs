/*
 * Drives the select/buy button under the character carousel. Each frame, Update reads the
 * ScrollSnapRect's nearest page as the character index and checks DataManager's unlock and
 * purchase flags. From these it shows the day the character unlocks, a price, or a select/selected
 * label, and it stores the price shown in precioDesbloquear for the release handler to charge.
 * BotonElegirPersonajeTocado, on a release over the button, either buys the character and selects
 * it or switches the selection and moves the marker in the carousel. Without a DataManager or
 * ScrollSnapRect found in Start, Update does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonElegirPersonaje : MonoBehaviour
{
    /// <summary>
    /// Carousel page index of the character under the button, refreshed every frame; index 0 has no
    /// case in the switches below.
    /// </summary>
    int tipoPersonaje;
    Image imagenBoton;
    RectTransform _transform;
    Text _textoElegir;
    GameObject _precio;
    Text _textoPrecio;
    Text _levelDesbloqueo;
    ScrollSnapRect _scrollSn;
    /// <summary>
    /// Set by Update from the current page, so a purchase charges the price last displayed; stays
    /// 200 until a priced page has been shown.
    /// </summary>
    int precioDesbloquear = 200;
    DataManager _dm;
    int idioma;

    void Start()
    {
        _transform = transform.GetComponent<RectTransform>();
        // Fixed hierarchy: child 0 is the button image with the select label at 0/0 and the price
        // group at 0/1 (its text at 0/1/0), and child 1 is the unlock-day label.
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        _textoElegir = transform.GetChild(0).GetChild(0).GetComponent<Text>();
        _precio = transform.GetChild(0).GetChild(1).gameObject;
        _textoPrecio = transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<Text>();
        _levelDesbloqueo = transform.GetChild(1).GetComponent<Text>();
        idioma = LocalizationGame.DevuelveLenguaje();
        if (FindObjectOfType(typeof(ScrollSnapRect)))
        {
            _scrollSn = FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect;
            tipoPersonaje = _scrollSn.GetNearestPage();
        }
        if (FindObjectOfType(typeof(DataManager)))
        {
            _dm = FindObjectOfType(typeof(DataManager)) as DataManager;
        }
    }

    void Update()
    {
        if (_dm && _scrollSn)
        {
            tipoPersonaje = _scrollSn.GetNearestPage();
            // DevuelvePersonajeDesbloqueado is read as 0 for locked and 1 for unlocked; any other
            // value leaves the button as it was.
            if (_dm.DevuelvePersonajeDesbloqueado(tipoPersonaje) == 0) //Personaje Bloqueado
            {
                imagenBoton.gameObject.SetActive(false);
                _levelDesbloqueo.gameObject.SetActive(true);
                // Locked: the button is hidden and the label shows the localized day word plus the
                // unlock day, e.g. index 4 shows the word followed by 18; indices outside 1 to 9
                // keep the previous text.
                switch(tipoPersonaje)
                {
                    case 1: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 5";
                        break;
                    case 2: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 10";
                        break;
                    case 3: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 14";
                        break;
                    case 4:
                        _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 18";
                        break;
                    case 5: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 20";
                        break;
                    case 6: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 23";
                        break;
                    case 7: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 25";
                        break;
                    case 8: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 30";
                        break;
                    case 9: _levelDesbloqueo.text = LocalizationGame.textoHudDia + " 35";
                        break;
                }
            }
            else if (_dm.DevuelvePersonajeDesbloqueado(tipoPersonaje) == 1) //Personaje Desbloqueado
            {
                if (_dm.DevuelvePersonajeComprado(tipoPersonaje) == 0) // Personaje No Comprado
                {
                    _levelDesbloqueo.gameObject.SetActive(false);
                    imagenBoton.gameObject.SetActive(true);
                    _textoElegir.gameObject.SetActive(false);
                    _precio.gameObject.SetActive(true);
                    // Unlocked but not bought: prices go by tier, 200 for indices 1 to 3, 500 for
                    // 4 to 6 and 1000 for 7 to 9.
                    switch(tipoPersonaje)
                    {
                        case 1:
                            _textoPrecio.text = "200";
                            precioDesbloquear = 200;
                            break;
                        case 2:
                            _textoPrecio.text = "200";
                            precioDesbloquear = 200;
                            break;
                        case 3:
                            _textoPrecio.text = "200";
                            precioDesbloquear = 200;
                            break;
                        case 4:
                            _textoPrecio.text = "500";
                            precioDesbloquear = 500;
                            break;
                        case 5:
                            _textoPrecio.text = "500";
                            precioDesbloquear = 500;
                            break;
                        case 6:
                            _textoPrecio.text = "500";
                            precioDesbloquear = 500;
                            break;
                        case 7:
                            _textoPrecio.text = "1000";
                            precioDesbloquear = 1000;
                            break;
                        case 8:
                            _textoPrecio.text = "1000";
                            precioDesbloquear = 1000;
                            break;
                        case 9:
                            _textoPrecio.text = "1000";
                            precioDesbloquear = 1000;
                            break;
                    }
                }
                else if (_dm.DevuelvePersonajeComprado(tipoPersonaje) == 1) // Personaje comprado
                {
                    _levelDesbloqueo.gameObject.SetActive(false);
                    imagenBoton.gameObject.SetActive(true);
                    _textoElegir.gameObject.SetActive(true);
                    _precio.gameObject.SetActive(false);
                    // Bought: the label says selected when DataManager's current character equals
                    // this page, otherwise select.
                    if (_dm.DevuelvePersonaje() == tipoPersonaje)
                    {
                        _textoElegir.text = LocalizationGame.textoPalabraSeleccionado;
                    }
                    else if (_dm.DevuelvePersonaje() != tipoPersonaje)
                    {
                        _textoElegir.text = LocalizationGame.textoPalabraSeleccionar;
                    }
                    // Language codes 2 and 3 get font size 30; nothing here sets the size back for
                    // other languages.
                    if (idioma == 2 || idioma == 3)
                    {
                        _textoElegir.fontSize = 30;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true only when the topmost raycast hit at the mouse position is named
    /// BotonSeleccionarComprar, so releases that end elsewhere are ignored.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonSeleccionarComprar")
            {
                return true;
            }
            else return false;
        }
        else return false;
    }

    public void TocandoBotonElegirPersonaje()
    {
        // The pressed look applies only to an unlocked character that is not the current
        // selection; the release handler uses the same test, so locked or already selected pages
        // never react.
        if (_dm && _dm.DevuelvePersonajeDesbloqueado(tipoPersonaje)==1 && _dm.DevuelvePersonaje() != tipoPersonaje)
        {
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBoton.color = new Vector4(180f / 255f, 180f / 255f, 180f / 255f, 255f / 255f);
        }

    }

    public void BotonElegirPersonajeTocado()
    {
        if (_dm && _dm.DevuelvePersonajeDesbloqueado(tipoPersonaje) == 1 && _dm.DevuelvePersonaje() != tipoPersonaje)
        {
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            imagenBoton.color = new Vector4(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
            if (IsPointerOverUIObject())
            {
                if (_dm.DevuelvePersonajeComprado(tipoPersonaje) == 0) // Personaje No Comprado
                {
                    // Buying deducts the coins, saves the purchase, unlocks the carousel entry and
                    // has the scroll view select it, then records it in DataManager as the current
                    // character.
                    int monedas = _dm.DevuelveMonedas();
                    // When coins are short, the shop opens instead, if a TiendaController exists.
                    if (monedas >= precioDesbloquear)
                    {
                        monedas = monedas - precioDesbloquear;
                        _dm.RestarMonedas(precioDesbloquear);
                        _dm.AsignarPersonajeComprado(tipoPersonaje);
                        // The carousel is child 1/0/0 of CanvasMenuPersonaje, and its children use
                        // the same indices as the pages.
                        GameObject carruselPersonajesMenu = GameObject.Find("CanvasMenuPersonaje").transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
                        carruselPersonajesMenu.transform.GetChild(tipoPersonaje).GetComponent<PersonajeMenuElegirController>().DesbloquearPersonaje();
                        (FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect).seleccionarPersonajeManual();
                        _dm.AsignarTipoPersonaje(tipoPersonaje);
                        _textoElegir.text = LocalizationGame.textoPalabraSeleccionado;
                        if (idioma == 2 || idioma == 3)
                        {
                            _textoElegir.fontSize = 30;
                        }
                    }
                    else if (FindObjectOfType(typeof(TiendaController)))
                    {
                        (FindObjectOfType(typeof(TiendaController)) as TiendaController).IniciarTienda();
                    }
                }

                else if (_dm.DevuelvePersonajeComprado(tipoPersonaje) == 1 && _dm.DevuelvePersonaje() != tipoPersonaje) // Personaje comprado y no seleccionado
                {
                    (FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect).seleccionarPersonajeManual();
                    // The old character's marker (child 0/1 of its carousel entry) is hidden
                    // before AsignarTipoPersonaje, because DevuelvePersonaje must still return the
                    // previous index here; assigning first would leave the old marker visible.
                    GameObject carruselPersonajesMenu = GameObject.Find("CanvasMenuPersonaje").transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
                    carruselPersonajesMenu.transform.GetChild(_dm.DevuelvePersonaje()).GetChild(0).GetChild(1).gameObject.SetActive(false);
                    carruselPersonajesMenu.transform.GetChild(tipoPersonaje).GetChild(0).GetChild(1).gameObject.SetActive(true);
                    _dm.AsignarTipoPersonaje(tipoPersonaje);
                    _textoElegir.text = LocalizationGame.textoPalabraSeleccionado;
                    if (idioma == 2 || idioma == 3)
                    {
                        _textoElegir.fontSize = 30;
                    }
                }
                // The sound plays for every release over the button, including one where the
                // purchase is refused for lack of coins.
                if (GetComponent<AudioSource>())
                {
                    GetComponent<AudioSource>().Play();
                }
            }
        }
    }
}
