/*
 * Passes a close tap to the scene's CreditosController unless Bloquear(true) has locked the
 * button.
 */
using UnityEngine;

public class BotonCerrarCreditos : MonoBehaviour
{
	private bool botonTocado;
	private bool bloqueado;

	void Start()
	{
		
	}

	public void TocandoBotonCerrarCreditos()
	{
		if (!bloqueado) {
			if (!botonTocado) {
				((CreditosController)FindObjectOfType(typeof(CreditosController))).QuitarCreditos();
			}
		}
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
