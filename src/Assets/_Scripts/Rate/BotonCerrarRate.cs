/*
 * Close button for the rate popup. The first tap locks the button and asks RateController to hide
 * the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonCerrarRate : MonoBehaviour {

	private bool botonTocado;
	private bool bloqueado;

	// Use this for initialization
	void Start () {
		
	}

	public void TocandoBotonCerrarRate()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				// Locking before the call makes any later tap do nothing.
				bloqueado = true;
				((RateController)FindObjectOfType(typeof(RateController))).QuitarRate();
			}
		}
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
