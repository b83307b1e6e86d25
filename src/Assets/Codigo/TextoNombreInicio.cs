using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TextoNombreInicio : MonoBehaviour {
    // El texto de los nombres
    private Text textoNombre1;
    private Text textoNombre2;

    void Start () {
        textoNombre1 = transform.GetChild (0).GetComponent <Text> ();
        textoNombre2 = transform.GetChild (1).GetComponent <Text> ();

        // Llamamos a la funcion que inicia la animacion del texto
        StartCoroutine (AnimacionTextoVisible ());

        textoNombre1.text = LocalizationGame.textoCreditos1;
    }

    // Corroutina que devuelve el texto para q sea visible
    IEnumerator AnimacionTextoVisible () {
        // Primno hacemos el texto visible
        while (textoNombre1.color.a < 1) {
            textoNombre1.color = new Color (textoNombre1.color.r, textoNombre1.color.g, textoNombre1.color.b, textoNombre1.color.a + 0.04f);
            textoNombre2.color = new Color (textoNombre2.color.r, textoNombre2.color.g, textoNombre2.color.b, textoNombre2.color.a + 0.04f);
            yield return new WaitForSecondsRealtime (0.01f);
        }

        yield return new WaitForSecondsRealtime (1.5f);

        // Hacemos el texto invisible
        while (textoNombre1.color.a > 0) {
            textoNombre1.color = new Color (textoNombre1.color.r, textoNombre1.color.g, textoNombre1.color.b, textoNombre1.color.a - 0.04f);
            textoNombre2.color = new Color (textoNombre2.color.r, textoNombre2.color.g, textoNombre2.color.b, textoNombre2.color.a - 0.04f);
            yield return new WaitForSecondsRealtime (0.01f);
        }

        yield return new WaitForSecondsRealtime (0.2f);

        CompruebaIniciarAnuncioJuego ();
    }

    // Si estamos en un nivel superado o en un nivel nuevo iniciamos el anuncio del juego
    void CompruebaIniciarAnuncioJuego () {
        if (FindObjectOfType (typeof (DataManager))) {
            DataManager dt = ((DataManager) FindObjectOfType (typeof (DataManager)));
            if (dt.DevuelveLevel () != "Level1" && dt.DevuelveLevel () != "Level2" && dt.DevuelveLevel () != "Level3" && dt.DevuelveLevel () != "Level4" && dt.DevuelveLevel () != "Level5") {
                if (GameObject.Find ("AnuncioMountain")) {
                    Transform tr = GameObject.Find ("AnuncioMountain").transform;
                    for (int i = 0; i < tr.childCount; i++) {
                        tr.GetChild (i).gameObject.SetActive (true);
                    }
                }
            } else {
                string nameLevel = string.Empty;
                if (FindObjectOfType (typeof (DataManager))) {
                    // Miramos en el dataManager el nivel por el que vamos
                    nameLevel = ((DataManager) FindObjectOfType (typeof (DataManager))).DevuelveLevel ();
                }

                if (nameLevel == "Level1") {
                    SceneManager.LoadScene ("MenuIntro");
                } else {
                    SceneManager.LoadScene ("MenuInicio");
                }
            }
        }
    }
}
