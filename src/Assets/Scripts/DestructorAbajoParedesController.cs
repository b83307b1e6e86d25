/*
 * Handles the wall pieces tagged Paredes, which DestructorAbajoController skips. After a 0.2 s
 * real-time wait it destroys those below its collider centre in both wall columns, then destroys
 * any Paredes-tagged object entering its trigger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestructorAbajoParedesController : MonoBehaviour {

    private float alturaCollider; //Es la posicion del collider actualizando la posicion del suelo incluyendo el offset del collider, ya que el transform se queda quieto

    private GameObject _paredIzquierda;
    private GameObject _paredDerecha;

    // Use this for initialization
    void Start () {
        StartCoroutine(CompruebaQuitarParedesAbajo());
    }


    IEnumerator CompruebaQuitarParedesAbajo()
    {
        yield return new WaitForSecondsRealtime(0.2f);


        // Collider centre height is transform y plus BoxCollider2D offset y. For example, 10 +
        // (-2) = 8, so pieces with pivot below 8 are destroyed.
        alturaCollider = transform.position.y + GetComponent<BoxCollider2D>().offset.y;


        _paredIzquierda = GameObject.Find("Paredes").transform.GetChild(0).gameObject;
        for (int i = 0; i < _paredIzquierda.transform.childCount; i++)
        {
            // Only Paredes-tagged pieces are touched here; the other children of each column are
            // left in place.
            if (_paredIzquierda.transform.GetChild(i).gameObject.tag == "Paredes")
            {
                if (alturaCollider > _paredIzquierda.transform.GetChild(i).position.y)
                {
                    Destroy(_paredIzquierda.transform.GetChild(i).gameObject);
                }
            }
        }

        _paredDerecha = GameObject.Find("Paredes").transform.GetChild(1).gameObject;
        for (int i = 0; i < _paredDerecha.transform.childCount; i++)
        {
            if (_paredDerecha.transform.GetChild(i).gameObject.tag == "Paredes")
            {
                if (alturaCollider > _paredDerecha.transform.GetChild(i).position.y)
                {
                    Destroy(_paredDerecha.transform.GetChild(i).gameObject);
                }
            }
        }


    }



    private void OnTriggerEnter2D(Collider2D col)
    {
        // Objects with any other tag pass through untouched.
        if (col.gameObject.tag == "Paredes")
        {
            Destroy(col.gameObject);
        }
    }
}
