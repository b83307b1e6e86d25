/*
 * Shows and cycles the language choice stored under the PlayerPrefs key idioma, where 0 to 3
 * select the ENG, ESP, FRA and GER sprites on the first grandchild. Start loads the stored value,
 * which PlayerPrefs returns as 0 when the key is absent, and shows its sprite. Each release that
 * lands on the button advances the value, saves it and calls AsignarReiniciar(true) on the scene's
 * OpcionesController.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class BotonOpcionesIdioma : MonoBehaviour
{

    public Sprite imagenIdiomaENG,imagenIdiomaESP,imagenIdiomaFRA,imagenIdiomaGER;

    private int idioma;



    void Start()
    {
        // Any value outside 0 to 3 leaves the sprite as set in the scene.
        idioma=PlayerPrefs.GetInt("idioma");

        if(idioma==0){
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaENG;

        }
        else if(idioma==1){
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaESP;

        }
        else if(idioma==2){
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaFRA;

        }
        else if(idioma==3){
            transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaGER;

        }


    }

    /// <summary>
    /// True only when the topmost UI hit under the pointer is named BotonOpcionesIdioma.
    /// </summary>
    bool IsPointerOverUIObject()
    {  //Comprobador de telefono sin raton.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonOpcionesIdioma")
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
    public void TocandoBotonIdioma()
    {
        // Press feedback only shrinks to 85% and plays any attached AudioSource; there is no
        // colour change here.
        GetComponent<RectTransform>().localScale = new Vector3(0.85f, 0.85f, GetComponent<RectTransform>().localScale.z);
        if (GetComponent<AudioSource>() != null)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    public void BotonIdiomaTocado()
    {
        GetComponent<RectTransform>().localScale = new Vector3(1, 1, GetComponent<RectTransform>().localScale.z);
        // The idioma<=3 guard means a stored value above 3 is never advanced or saved, while a
        // negative value still steps up by one.
        if (IsPointerOverUIObject() && idioma<=3)
        {
            idioma++;

            // Wraps after the last language: 3 becomes 4, then 0, so the sequence runs 0, 1, 2, 3,
            // 0.
            if(idioma>=4){
                idioma=0;
            }

            

            if(idioma==0){
                transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaENG;

            }
            else if(idioma==1){
                transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaESP;

            }
            else if(idioma==2){
                transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaFRA;

            }
            else if(idioma==3){
                transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite=imagenIdiomaGER;

            }

            // The new value is saved before the controller is notified.
            PlayerPrefs.SetInt("idioma",idioma);
            ((OpcionesController)FindObjectOfType(typeof(OpcionesController))).AsignarReiniciar(true);


        }
    }
}
