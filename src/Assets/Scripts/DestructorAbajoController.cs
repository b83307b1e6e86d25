/*
 * Clears level content below this object's collider. After a short wait it computes the collider's
 * world height, then destroys enemies, non-Paredes wall pieces and the Suelo object whose pivot
 * lies below it. From then on, its trigger destroys whatever enters except objects tagged Paredes
 * or EnemigoJefe.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestructorAbajoController : MonoBehaviour {

    private float alturaCollider; //Es la posicion del collider actualizando la posicion del suelo incluyendo el offset del collider, ya que el transform se queda quieto
    private GameObject _enemigos;
    private GameObject _paredIzquierda;
    private GameObject _paredDerecha;
    private GameObject _suelo;

    // Use this for initialization
    void Start () {
        StartCoroutine(CompruebaQuitarObjetosAbajo());
    }


    IEnumerator CompruebaQuitarObjetosAbajo()
    {
        // Real-time delay of 0.2 s, unaffected by Time.timeScale, before the scene is scanned.
        yield return new WaitForSecondsRealtime(0.2f);


        // Height of the collider centre: a transform at y -5 with offset y 1.5 gives -3.5, so
        // anything with its pivot below -3.5 is destroyed.
        alturaCollider = transform.position.y + GetComponent<BoxCollider2D>().offset.y;


        _enemigos = GameObject.Find("Enemigos").gameObject;
        for (int i = 0; i < _enemigos.transform.childCount; i++)
        {
            if (alturaCollider > _enemigos.transform.GetChild(i).position.y)
            {
                // Destroy is deferred to the end of the frame, so the child stays in place and the
                // loop's indexes do not shift.
                Destroy(_enemigos.transform.GetChild(i).gameObject);
            }
        }


        _paredIzquierda = GameObject.Find("Paredes").transform.GetChild(0).gameObject;
        for (int i = 0; i < _paredIzquierda.transform.childCount; i++)
        {
            if (_paredIzquierda.transform.GetChild(i).gameObject.tag != "Paredes")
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
            if (_paredDerecha.transform.GetChild(i).gameObject.tag != "Paredes")
            {
                if (alturaCollider > _paredDerecha.transform.GetChild(i).position.y)
                {
                    Destroy(_paredDerecha.transform.GetChild(i).gameObject);
                }
            }
        }




        // Find returns at most one object named Suelo. It is removed only when its pivot is below
        // the collider height.
        if (GameObject.Find("Suelo")) {
            _suelo = GameObject.Find("Suelo").gameObject;
            if (alturaCollider > _suelo.transform.position.y)
            {
                Destroy(_suelo.gameObject);
            }
        }
    }



    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag != "Paredes" && col.gameObject.tag != "EnemigoJefe") {
            Destroy(col.gameObject);
        }
    }






}
