/*
 * Keeps scene content above this object switched off until this object climbs past it. Start hides
 * every child of Enemigos whose y is strictly above this object's y, and every such child of the
 * first two children of Paredes that is not tagged Paredes. Update then walks the same three lists
 * each frame and turns back on any inactive child that is now strictly below this object. Start
 * must run first, because Update uses the three references it fills.
 */
using UnityEngine;

public class ConstructorArribaController : MonoBehaviour {

    private GameObject _enemigos;
    private GameObject _paredIzquierda;
    private GameObject _paredDerecha;

    // Use this for initialization
    void Start () {
        _enemigos = GameObject.Find("Enemigos").gameObject;


        // Only direct children are checked, by their own pivot y. A child exactly level with this
        // object is neither hidden here nor turned on later.
        for (int i = 0; i < _enemigos.transform.childCount; i++)
        {
            if (transform.position.y < _enemigos.transform.GetChild(i).position.y)
            {
                _enemigos.transform.GetChild(i).gameObject.SetActive(false);
            }
        }


        // Child 0 of Paredes is taken as the left column and child 1 as the right, so Paredes
        // needs at least two children.
        _paredIzquierda = GameObject.Find("Paredes").transform.GetChild(0).gameObject;
        for (int i = 0; i < _paredIzquierda.transform.childCount; i++)
        {
            if (_paredIzquierda.transform.GetChild(i).gameObject.tag != "Paredes")
            {
                if (transform.position.y < _paredIzquierda.transform.GetChild(i).position.y)
                {
                    _paredIzquierda.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        _paredDerecha = GameObject.Find("Paredes").transform.GetChild(1).gameObject;
        for (int i = 0; i < _paredDerecha.transform.childCount; i++)
        {
            if (_paredDerecha.transform.GetChild(i).gameObject.tag != "Paredes")
            {
                if (transform.position.y < _paredDerecha.transform.GetChild(i).position.y)
                {
                    _paredDerecha.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < _enemigos.transform.childCount; i++)
        {
            // Walks every child each frame. activeSelf is checked so that SetActive is only called
            // on children that are still off.
            if (transform.position.y > _enemigos.transform.GetChild(i).position.y)
            {
                if (!_enemigos.transform.GetChild(i).gameObject.activeSelf)
                {
                    _enemigos.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }

        // No tag check here, so a Paredes-tagged piece that is inactive for any reason is also
        // turned on once it is below this object.
        for (int i = 0; i < _paredIzquierda.transform.childCount; i++)
        {
            if (transform.position.y > _paredIzquierda.transform.GetChild(i).position.y)
            {
                if (!_paredIzquierda.transform.GetChild(i).gameObject.activeSelf)
                {
                    _paredIzquierda.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }

        for (int i = 0; i < _paredDerecha.transform.childCount; i++)
        {
            if (transform.position.y > _paredDerecha.transform.GetChild(i).position.y)
            {
                if (!_paredDerecha.transform.GetChild(i).gameObject.activeSelf)
                {
                    _paredDerecha.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
}
