/*
 * Shows the DataManager coin count in this object's Text at start and again on every physics step;
 * with no DataManager present, the text stays unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizarMonedas : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(FindObjectOfType(typeof(DataManager))) {
			transform.GetComponent<Text>().text = ""+((DataManager) FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
		}
	}
	
	void FixedUpdate () {
		if(FindObjectOfType(typeof(DataManager))) {
			transform.GetComponent<Text>().text = ""+((DataManager) FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
		}
	}
}
