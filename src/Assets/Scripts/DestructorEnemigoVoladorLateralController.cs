/*
 * Deletes any object tagged Enemigo that enters this object's 2D trigger collider.
 */
using UnityEngine;

public class DestructorEnemigoVoladorLateralController : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}
    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Enemigo")
        {

            Destroy(col.gameObject);

        }
    }
}
