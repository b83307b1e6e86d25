/*
 * Every frame, shows on this Text the localized name of the character whose carousel page is
 * nearest the snap point. QuitarNombre clears the label. If no ScrollSnapRect exists when Start
 * runs, the label is never updated.
 */
using UnityEngine;
using UnityEngine.UI;

//Nombre del personaje que se esta viendo en el carrusel del menu de personajes
public class TextoNombreMenuPersonaje : MonoBehaviour
{
    private Text textoNombre;
    private ScrollSnapRect _scrollSn;

    void Start()
    {
        textoNombre = GetComponent<Text>();
        if (FindObjectOfType(typeof(ScrollSnapRect)))
        {
            _scrollSn = FindObjectOfType(typeof(ScrollSnapRect)) as ScrollSnapRect;
        }
    }

    void Update()
    {
        if (_scrollSn)
        {
            // The array order must follow the carousel's page order: page 0 shows charMilk and
            // page 9 shows charBurntFlesh. A nearest page of 10 or more would be out of range.
            string[] nombres = { LocalizationGame.charMilk, LocalizationGame.charGum, LocalizationGame.charPoo, LocalizationGame.charWater, LocalizationGame.charMucus,
                                 LocalizationGame.charFlesh, LocalizationGame.charBlood, LocalizationGame.charTumour, LocalizationGame.charInfectedMilk, LocalizationGame.charBurntFlesh };
            textoNombre.text = nombres[_scrollSn.GetNearestPage()];
        }
    }

    public void QuitarNombre()
    {
        textoNombre.text = string.Empty;
    }
}
