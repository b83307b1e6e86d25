using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CambiarImagenesAnuncio : MonoBehaviour {
    // Arra de imagenes
    GameObject[] imagenesAnuncio = new GameObject[3];

    // Empezar de nuevo
    void Start () {
        // Primero rellenamos el array con las imagenes
        for (int i = 0; i < this.transform.childCount; i++) {
            imagenesAnuncio[i] = this.transform.GetChild (i).gameObject;
        }

        // El contador es para colocar las imagenes en el sortinOrder
        int contadorOrden = 3;
        // Recorremos el array de imagenes
        for (int i = 0; i < imagenesAnuncio.Length; i++) {
            // A cada imagen le cambiamos el sortingOrder
            imagenesAnuncio[i].GetComponent <SpriteRenderer> ().sortingOrder = contadorOrden;
            contadorOrden--;
        }

        // Empezamos la funcion con la corotina
        StartCoroutine (CambiarImagenes ());
    }

    // Cada x tiempo colocamos las imagenes de una manera diferente
    IEnumerator CambiarImagenes () {
        // Esperamos un tiempo y luego realizamos el cambio de imagenes
        yield return new WaitForSecondsRealtime (2f);

        // Cuardamos la imagen en un auxiliar
        GameObject auxiliar = imagenesAnuncio[0];

        // Pasamos las imagenes de posicion
        imagenesAnuncio[0] = imagenesAnuncio[1];
        imagenesAnuncio[1] = imagenesAnuncio[2];
        imagenesAnuncio[2] = auxiliar;

        // El contador es para colocar las imagenes en el sortinOrder
        int contadorOrden = 3;
        // Recorremos el array de imagenes
        for (int i = 0; i < imagenesAnuncio.Length; i++) {
            // A cada imagen le cambiamos el sortingOrder
            imagenesAnuncio[i].GetComponent <SpriteRenderer> ().sortingOrder = contadorOrden;
            contadorOrden--;
        }

        StartCoroutine (CambiarImagenes ());
    }
}
