/*
 * Passes a close tap to the scene's ContactoController, which hides the contact panel if it is
 * open.
 */
using UnityEngine;

public class BotonCerrarContacto : MonoBehaviour
{
	private bool botonTocado;
	private bool bloqueado;

	void Start()
	{

	}

	public void TocandoBotonCerrarContacto()
	{
		if (!bloqueado) {
			if (!botonTocado) {
				((ContactoController)FindObjectOfType(typeof(ContactoController))).QuitarContacto();
			}
		}
	}
}
