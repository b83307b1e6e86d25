/*
 * Close button for the shop. While not locked through Bloquear, a tap asks the TiendaController to
 * hide the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonCerrarTienda : MonoBehaviour {

	private bool botonTocado;
	private bool bloqueado;

	// Use this for initialization
	void Start () {
		
	}

	public void TocandoBotonCerrarTienda()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				((TiendaController)FindObjectOfType(typeof(TiendaController))).QuitarTienda();
			}
		}
	}

	/// <summary>
	/// Called by other controllers to lock or unlock the button.
	/// </summary>
	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
