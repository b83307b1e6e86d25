/*
 * Drives a timed reward button. A DataManager holds the next-available time as a string, and each
 * FixedUpdate parses it. While that time is in the future the button is locked and shows the
 * minutes left; once it passes, the button unlocks and plays a looping letter-by-letter animation.
 * Press and release give shrink, grey and sound feedback, and a release over the button clones a
 * panel under CanvasMenuPrincipal and stores a deadline ten minutes ahead. The tocando flag, set
 * on press and cleared on release, stops AsignarBloqueado from changing state mid-press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using System;

public class BotonMenuPremio : MonoBehaviour
{
    /// <summary>
    /// bloqueado makes both pointer handlers do nothing; tocando is true from press until release
    /// and freezes AsignarBloqueado meanwhile.
    /// </summary>
    private bool bloqueado, botonTocado, tocando;

    private Image imagenBoton;

    private Text textoBoton;

    private RectTransform _transform;

    private Vector3 posCamara;

    /// <summary>
    /// Alpha the image had at Start; every colour restore reuses it so the original transparency
    /// survives the grey and locked tints.
    /// </summary>
    private float opacityBoton;

    /// <summary>
    /// Set when the ready animation starts so each unlock starts the coroutine once; cleared when a
    /// reward is claimed so the next unlock starts it again.
    /// </summary>
    private bool animacionReady;

    private int idioma;

    void Start()
    {
        imagenBoton = transform.GetChild(0).GetComponent<Image>();
        textoBoton = transform.GetChild(1).GetComponent<Text>();
        textoBoton.supportRichText = true;

        opacityBoton = imagenBoton.color.a;

        _transform = GetComponent<RectTransform>();

        idioma = LocalizationGame.DevuelveLenguaje();

        // Without a DataManager, bloqueado stays false and nothing here touches the label.
        if (FindObjectOfType(typeof(DataManager)) != null)
        {
            string tiempoRestanteString = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoPremio();

            DateTime tiempo = DateTime.Parse(tiempoRestanteString);

            // A negative or zero remainder means the deadline has passed and the button unlocks.
            double restante = (tiempo - DateTime.Now).TotalSeconds;

            if(restante>0)
            {
                AsignarBloqueado(true);
            }
            else
            {
                AsignarBloqueado(false);
            }

        }

    }

    void FixedUpdate()
    {
        if (FindObjectOfType(typeof(DataManager)) != null)
        {
            string tiempoRestanteString = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTiempoPremio();

            DateTime tiempo = DateTime.Parse(tiempoRestanteString);

            double restante = (tiempo - DateTime.Now).TotalSeconds;

            if(restante>0)
            {
                AsignarBloqueado(true);

                // Integer division drops the partial minute and the increment adds one back: 125 s
                // gives 125/60 = 2, then 3 min, and exactly 120 s also shows 3.
                int cantMinutosRestantes=(int)(restante)/60;
                cantMinutosRestantes++;

                // Smaller than the 24 used by the ready text, so the countdown label is set back
                // to this size on every locked step.
                textoBoton.fontSize=20;

                // idioma 1 gets the short suffix; every other value gets the longer one.
                if(idioma==1){
                    textoBoton.text="<color=#ff005e>"+cantMinutosRestantes.ToString()+" min</color>";
                }
                else{
                    textoBoton.text="<color=#ff005e>"+cantMinutosRestantes.ToString()+" min left</color>";
                }

            }
            else
            {
                AsignarBloqueado(false);
            }

        }
    }

    /// <summary>
    /// True only when the topmost UI raycast hit at the current pointer position is an object named
    /// BotonMenuPremio, so a release dragged off the button does nothing.
    /// </summary>
    bool IsPointerOverUIObject()
    {  //Comprobador de telefono sin raton.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonMenuPremio")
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


    /// <summary>
    /// Press handler: marks the press, shrinks the button to 90% and tints image and text to grey
    /// 100/255 while keeping the stored alpha, then plays the attached AudioSource if there is one.
    /// </summary>
    public void TocandoBotonMenuPremio()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                tocando = true;
                _transform.localScale = new Vector3(0.9f, 0.9f, _transform.localScale.z);
                imagenBoton.color = new Vector4(100 / 255.0f, 100 / 255.0f, 100 / 255.0f, opacityBoton);
                textoBoton.color = new Vector4(100 / 255.0f, 100 / 255.0f, 100 / 255.0f, opacityBoton);
                if (GetComponent<AudioSource>() != null)
                {
                    GetComponent<AudioSource>().Play();
                }
            }

        }
    }
    public void BotonMenuPremioTocado()
    {
        if (bloqueado == false)
        {
            if (botonTocado == false)
            {
                // Restored before the hit test, so the button returns to normal even when the
                // release misses it.
                _transform.localScale = new Vector3(1, 1, _transform.localScale.z);
                imagenBoton.color = new Vector4(1, 1, 1, opacityBoton);
                textoBoton.color = new Vector4(1, 1, 1, opacityBoton);
                 if (IsPointerOverUIObject())
                {   
                    if (GameObject.Find("CanvasMenuPrincipal") != null)
                {
                    // Clones child 0 of the canvas's seventh child, parents the copy under that
                    // same child, copies the template's position and local scale, then activates
                    // the copy; the template itself is left as it was.
                    GameObject PanelCoinMas = Instantiate(GameObject.Find("CanvasMenuPrincipal").transform.GetChild(6).transform.GetChild(0).gameObject);
                    PanelCoinMas.transform.SetParent(GameObject.Find("CanvasMenuPrincipal").transform.GetChild(6).gameObject.transform);
                    PanelCoinMas.transform.position = GameObject.Find("CanvasMenuPrincipal").transform.GetChild(6).transform.GetChild(0).transform.position;
                    PanelCoinMas.transform.localScale = GameObject.Find("CanvasMenuPrincipal").transform.GetChild(6).transform.GetChild(0).transform.localScale;

                    PanelCoinMas.SetActive(true);

                }
                                AsignarBloqueado(true);

                // Cleared so that when this new deadline expires, AsignarBloqueado can start the
                // ready animation again.
                animacionReady=false;

                DateTime ahora = DateTime.Now;

                // 600 s puts the next reward ten minutes from now; the string is stored through
                // DataManager for the timer checks to compare against.
                DateTime hhmm = ahora.AddSeconds(600);

                string tiempoFinal = hhmm.ToString();

                if (FindObjectOfType(typeof(DataManager)) != null)
                {

                    ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTiempoPremio(tiempoFinal);

                }

                }

                // Runs whether or not the release hit the button; clearing it lets
                // AsignarBloqueado act again on later FixedUpdate calls.
                tocando=false;
            }

        }
    }

    /// <summary>
    /// Ignored while tocando. Locking shows the image at alpha 0.1. Unlocking restores the alpha,
    /// enlarges the text and starts the ready loop, but only if animacionReady was false.
    /// </summary>
    private void AsignarBloqueado(bool valor){
        if(!tocando){
            bloqueado=valor;
            if(bloqueado){
                imagenBoton.color = new Vector4(1, 1, 1, 0.1f);

            }
            else if(!animacionReady)
            {
                animacionReady=true;
                textoBoton.fontSize=24;
                imagenBoton.color = new Vector4(1, 1, 1, opacityBoton);
                StartCoroutine(IniciarAnimacionReady());
            }
        }

    }

    /// <summary>
    /// Spells the ready text one coloured letter every 0.1 s on unscaled time, holds it 2 s, then
    /// starts a fresh copy of itself; the chain ends at the first run that finds bloqueado true.
    /// </summary>
    IEnumerator IniciarAnimacionReady(){

        if(!bloqueado)
        {

            yield return new WaitForSecondsRealtime(0.1f);
            textoBoton.text="<color=#ff005e>r</color>";
            yield return new WaitForSecondsRealtime(0.1f);
            textoBoton.text="<color=#ff005e>r</color><color=#ffa500ff>e</color>";
            yield return new WaitForSecondsRealtime(0.1f);
            textoBoton.text="<color=#ff005e>r</color><color=#ffa500ff>e</color><color=#ffff00ff>a</color>";
            yield return new WaitForSecondsRealtime(0.1f);
            textoBoton.text="<color=#ff005e>r</color><color=#ffa500ff>e</color><color=#ffff00ff>a</color><color=#00ff00ff>d</color>";
            yield return new WaitForSecondsRealtime(0.1f);
            textoBoton.text="<color=#ff005e>r</color><color=#ffa500ff>e</color><color=#ffff00ff>a</color><color=#00ff00ff>d</color><color=#00ffffff>y</color>";

            yield return new WaitForSecondsRealtime(2);

            StartCoroutine(IniciarAnimacionReady());
        }

        
        
        yield return null;
    }
    /// <summary>
    /// Sets bloqueado directly, bypassing the tocando guard and the colour and animation changes of
    /// AsignarBloqueado.
    /// </summary>
    public void Bloquear(bool valor)
    {
        bloqueado = valor;
    }

    

}
