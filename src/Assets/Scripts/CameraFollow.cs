using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    // Variables
    private GameObject follow;
    private int tipoPersonaje;

    public Vector2 minCamPos, maxCamPos;
    public float smoothTime;
    private Vector2 velocity;

    private GameObject fondoJuego;

    private bool camaraBloqueada; //Se asigna desde checkpoint cuando camara debe dejar de seguir al player

    public float limiteSeguirPlayer = 4.5f; //Se usa para que la camara siga al jugador siempre que no este por debajo de este valor


    private void Start()
    {
        if (FindObjectOfType(typeof(DataManager))) {
            tipoPersonaje = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje();
        }
        follow = GameObject.Find("SeleccionPersonaje").transform.GetChild(tipoPersonaje).GetChild(0).gameObject;
        fondoJuego = GameObject.Find("Fondo").gameObject;

        StartCoroutine(Esperar());
    }



    private void FixedUpdate()
    {
        //Variables auxililares
        float posX;
        float posY;
        if (!camaraBloqueada)
        {
            posX = Mathf.SmoothDamp(transform.position.x, follow.transform.position.x, ref velocity.x, smoothTime);
            posY = Mathf.SmoothDamp(transform.position.y, follow.transform.position.y, ref velocity.y, smoothTime);

            transform.position = new Vector3(Mathf.Clamp(posX, minCamPos.x, maxCamPos.x), Mathf.Clamp(posY, minCamPos.y, maxCamPos.y), transform.position.z);



            //Fondo
            Vector2 velocidadFondo = velocity;
            float posXFund = Mathf.SmoothDamp(fondoJuego.transform.position.x, fondoJuego.transform.position.x, ref velocidadFondo.x, smoothTime);
            float posYFund = Mathf.SmoothDamp(fondoJuego.transform.position.y, follow.transform.position.y, ref velocidadFondo.y, smoothTime);

            fondoJuego.transform.position = new Vector3(Mathf.Clamp(posXFund, fondoJuego.transform.position.x, fondoJuego.transform.position.x), Mathf.Clamp(posYFund, minCamPos.y, maxCamPos.y), fondoJuego.transform.position.z);




            //Comprueba si el player esta por encima de este valor para poder parar de seguirlo y asi no ver el suelo y paredes solo la nueva tanda
            if (transform.position.y > limiteSeguirPlayer) {
                if (transform.position.y > minCamPos.y) {
                    minCamPos.y = transform.position.y;   //Usamos transform porque es la variable de la camara, no la del player
                }
            }



        }


        
        
    }

    IEnumerator Esperar() {
        yield return new WaitForSecondsRealtime(.5f);
    }


    public void ActualizarFollow() {
        if (FindObjectOfType(typeof(DataManager))) {
            tipoPersonaje = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje();
        }

        follow = GameObject.Find("SeleccionPersonaje").transform.GetChild(tipoPersonaje).GetChild(0).gameObject;
    }



    public void AsignaCamaraBloqueada(bool valor) {
        camaraBloqueada = valor;
    }













}
