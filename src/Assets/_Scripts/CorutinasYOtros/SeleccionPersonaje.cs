/*
 * Shows the chosen character by activating the child whose index DataManager returns, or child 0
 * if there is none.
 */
using UnityEngine;

public class SeleccionPersonaje : MonoBehaviour {

	private int tipoPersonaje;

	private void Awake()
	{
		if (FindObjectOfType(typeof(DataManager)))
		{
			tipoPersonaje = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje();
		}

		transform.GetChild(tipoPersonaje).gameObject.SetActive(true);
	}
}
