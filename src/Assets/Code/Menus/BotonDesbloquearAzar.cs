/*
 * Sells a random character unlock for coins. When the button is released over itself, it reads the
 * DataManager balance and checks whether any character index from 1 up to the SeleccionPersonaje
 * child count minus one is still locked. If so, it deducts the price and draws random indices
 * until one is locked. It then unlocks that character in DataManager and the menu carousel,
 * scrolls the ScrollSnapRect to it and raises the stored price one step.
 * TocandoBotonDesbloquearAzar gives the pressed look, BotonDesbloquearAzarTocado undoes it before
 * acting, and a short balance opens the shop instead.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BotonDesbloquearAzar : MonoBehaviour
{
    RectTransform _transform;
    Image imagenBoton;
    Text textoPrecio;
    /// <summary>
    /// Starting price, used only when no DataManager exists; Start otherwise replaces it with the
    /// saved price, which each purchase raises through 200, 400, 600, 800 and 1000.
    /// </summary>
    int precioDesbloquear = 200;
    /// <summary>
    /// When true, both touch handlers return without any visual or purchase effect.
    /// </summary>
    bool bloqueado;

    void Start()
    {
        _transform = transform.GetComponent<RectTransform>();
        // The child layout is fixed: child 0 holds the button image, its children 0 and 1 are the
        // two localized label lines and child 2 is the price text, so reordering the hierarchy
        // breaks these lookups.
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        textoPrecio = transform.GetChild(0).GetChild(2).GetComponent<Text>();
        if (FindObjectOfType(typeof(DataManager)))
        {
            precioDesbloquear = (FindObjectOfType(typeof(DataManager)) as DataManager).DevuelvePrecioDesbloquearAzar();
        }
        textoPrecio.text = precioDesbloquear.ToString();
        // The top price of 1000 has four digits, so the label shrinks to size 26; the purchase
        // path applies the same size when the price reaches 1000.
        if (precioDesbloquear == 1000)
        {
            textoPrecio.fontSize = 26;
        }

        transform.GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.textoPalabraDesbloquear1;
        transform.GetChild(0).GetChild(1).GetComponent<Text>().text = LocalizationGame.textoPalabraDesbloquear2;
    }


    /// <summary>
    /// Raycasts all UI at the mouse position and returns true only when the topmost hit is named
    /// BotonDesbloquearAzar, so a release over any other element, including a differently named
    /// child of this button, is not treated as a click.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonDesbloquearAzar")
            {
                return true;
            }
            else return false;
        }
        else return false;
    }

    public void TocandoBotonDesbloquearAzar()
    {
        if (!bloqueado)
        {
            // Pressed look: scale x and y to 90% and tint the image to 180/255 gray, keeping z
            // scale; the release handler restores both before deciding anything else.
            _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
            imagenBoton.color = new Vector4(180f / 255f, 180f / 255f, 180f / 255f, 255f / 255f);
            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    public void BotonDesbloquearAzarTocado()
    {
        if (!bloqueado)
        {
            _transform.localScale = new Vector3(1f, 1f, _transform.localScale.z);
            imagenBoton.color = new Vector4(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
            // The purchase runs only if the pointer is still over the button at release, so
            // sliding off cancels it while the normal look is already restored.
            if (IsPointerOverUIObject())
            {
                if(FindObjectOfType(typeof(DataManager)))
                {
                    int monedas = (FindObjectOfType(typeof(DataManager)) as DataManager).DevuelveMonedas();
                    int numHijosMenuPersonajes=0;
                    if (GameObject.Find("SeleccionPersonaje"))
                    {
                        numHijosMenuPersonajes = GameObject.Find("SeleccionPersonaje").transform.childCount;
                        bool personajesDesbloqueadosMaximo=false;
                        // Index 0 is skipped here and in every draw below; the flag ends true when
                        // at least one index from 1 to childCount-1 is still locked (0), and only
                        // then can a purchase go ahead.
                        for(int i=1;i< numHijosMenuPersonajes; i++)
                        {
                            if((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelvePersonajeDesbloqueado(i)==0)
                            {
                                personajesDesbloqueadosMaximo = true;
                            }
                        }
                        if (monedas>=precioDesbloquear && personajesDesbloqueadosMaximo) 
                        {
                            monedas = monedas - precioDesbloquear;
                            (FindObjectOfType(typeof(DataManager)) as DataManager).RestarMonedas(precioDesbloquear);
                            bool personajeSeleccionado=false;
                            while(!personajeSeleccionado)
                            {
                                int personajeSeleccionar = 0;
                                bool quedanPersonajesBonus = false;
                                // Indices 1 to 5 form their own group, and while any of them is
                                // locked the draw favours it.
                                for (int i = 1; i < 6; i++)
                                {
                                    if ((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelvePersonajeDesbloqueado(i) == 0)
                                    {
                                        quedanPersonajesBonus = true;
                                    }
                                }
                                if (quedanPersonajesBonus)
                                {
                                    // Range(0, 3) returns 0, 1 or 2. Values 0 and 1 give a
                                    // two-in-three chance of drawing from indices 1 to 5, because
                                    // Range(1, 6) excludes 6. Value 2 draws from 1 to
                                    // childCount-1, e.g. 1 to 9 with 10 children.
                                    int porcentajePersonajeBonus = UnityEngine.Random.Range(0, 3);
                                    if (porcentajePersonajeBonus <= 1)
                                    {
                                        personajeSeleccionar = UnityEngine.Random.Range(1, 6); 
                                    }
                                    else
                                    {
                                        personajeSeleccionar = UnityEngine.Random.Range(1, numHijosMenuPersonajes);
                                    }
                                }
                                else
                                {
                                    personajeSeleccionar = UnityEngine.Random.Range(1, numHijosMenuPersonajes);
                                }
                                // A drawn index that is already unlocked is rejected and the loop
                                // draws again.
                                if ((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelvePersonajeDesbloqueado(personajeSeleccionar) == 0)
                                {
                                    (FindObjectOfType(typeof(DataManager)) as DataManager).AsignarPersonajeDesbloqueado(personajeSeleccionar);
                                    Debug.Log("Personaje seleccionado: " + personajeSeleccionar);
                                    personajeSeleccionado = true;
                                    
                                    // The carousel is child 1/0/0 of CanvasMenuPersonaje and its
                                    // children share the character indices, so the drawn index
                                    // picks the entry to unlock; the scroll view is then moved to
                                    // that page and told to select it.
                                    GameObject carruselPersonajesMenu = GameObject.Find("CanvasMenuPersonaje").transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
                                    carruselPersonajesMenu.transform.GetChild(personajeSeleccionar).GetComponent<PersonajeMenuElegirController>().DesbloquearPersonaje();
                                    (FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect).SetPage(personajeSeleccionar);
                                    (FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect).seleccionarPersonajeManual();

                                    // Each purchase raises the price one step and saves it through
                                    // DataManager so Start reloads it; at 1000 no case matches and
                                    // the price stays 1000.
                                    switch (precioDesbloquear)
                                    {
                                        case 200:
                                            precioDesbloquear = 400;
                                            textoPrecio.text = "400";
                                            (FindObjectOfType(typeof(DataManager)) as DataManager).AsignaPrecioDesbloquearAzar(precioDesbloquear);
                                            break;
                                        case 400:
                                            precioDesbloquear = 600;
                                            textoPrecio.text = "600";
                                            (FindObjectOfType(typeof(DataManager)) as DataManager).AsignaPrecioDesbloquearAzar(precioDesbloquear);
                                            break;
                                        case 600:
                                            precioDesbloquear = 800;
                                            textoPrecio.text = "800";
                                            (FindObjectOfType(typeof(DataManager)) as DataManager).AsignaPrecioDesbloquearAzar(precioDesbloquear);
                                            break;
                                        case 800:
                                            precioDesbloquear = 1000;
                                            textoPrecio.text = "1000";
                                            textoPrecio.fontSize = 26;
                                            (FindObjectOfType(typeof(DataManager)) as DataManager).AsignaPrecioDesbloquearAzar(precioDesbloquear);
                                            break;
                                    }
                                }
                            }
                        }
                        else if (monedas < precioDesbloquear)
                        {
                            Debug.Log("NO TIENES SUFICIENTES MONEDAS");
                            if(FindObjectOfType(typeof(TiendaController)))
                            {
                                (FindObjectOfType(typeof(TiendaController)) as TiendaController).IniciarTienda();
                            }
                        }
                    }
                }
            }
        }
    }
}
