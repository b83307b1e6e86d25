/*
 * Hides wall pieces above this object at Start and shows them again once this object rises past
 * them, for the two wall columns under Paredes (its children 0 and 1). Unlike
 * ConstructorArribaController it applies no tag filter, so pieces tagged Paredes are hidden too.
 */
using UnityEngine;

public class ConstructorArribaParedesController : MonoBehaviour {

    private GameObject _paredesIzquierda;
    private GameObject _paredesDerecha;

    // Use this for initialization
    void Start () {

        _paredesIzquierda = GameObject.Find("Paredes").transform.GetChild(0).gameObject;
        for (int i = 0; i < _paredesIzquierda.transform.childCount; i++)
        {
            // Strictly greater y hides a piece: with this object at y 20, a piece at 25 is turned
            // off and a piece at 20 stays on.
            if (transform.position.y < _paredesIzquierda.transform.GetChild(i).position.y)
            {
                _paredesIzquierda.transform.GetChild(i).gameObject.SetActive(false);
            }
        }

        _paredesDerecha = GameObject.Find("Paredes").transform.GetChild(1).gameObject;
        for (int i = 0; i < _paredesDerecha.transform.childCount; i++)
        {
            if (transform.position.y < _paredesDerecha.transform.GetChild(i).position.y)
            {
                _paredesDerecha.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < _paredesIzquierda.transform.childCount; i++)
        {
            // Runs every frame over every piece of both columns. A piece is reactivated only while
            // it is off and strictly below this object.
            if (transform.position.y > _paredesIzquierda.transform.GetChild(i).position.y)
            {
                if (!_paredesIzquierda.transform.GetChild(i).gameObject.activeSelf)
                {
                    _paredesIzquierda.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }

        for (int i = 0; i < _paredesDerecha.transform.childCount; i++)
        {
            if (transform.position.y > _paredesDerecha.transform.GetChild(i).position.y)
            {
                if (!_paredesDerecha.transform.GetChild(i).gameObject.activeSelf)
                {
                    _paredesDerecha.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
}
