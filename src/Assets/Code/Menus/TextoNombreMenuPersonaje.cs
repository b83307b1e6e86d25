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
            switch (_scrollSn.GetNearestPage())
            {
                case 0: textoNombre.text = LocalizationGame.charMilk;
                    break;
                case 1: textoNombre.text = LocalizationGame.charGum;
                    break;
                case 2: textoNombre.text = LocalizationGame.charPoo;
                    break;
                case 3: textoNombre.text = LocalizationGame.charWater;
                    break;
                case 4: textoNombre.text = LocalizationGame.charMucus;
                    break;
                case 5: textoNombre.text = LocalizationGame.charFlesh;
                    break;
                case 6: textoNombre.text = LocalizationGame.charBlood;
                    break;
                case 7: textoNombre.text = LocalizationGame.charTumour;
                    break;
                case 8: textoNombre.text = LocalizationGame.charInfectedMilk;
                    break;
                case 9: textoNombre.text = LocalizationGame.charBurntFlesh;
                    break;
            }
        }
    }

    public void QuitarNombre()
    {
        textoNombre.text = string.Empty;
    }
}
