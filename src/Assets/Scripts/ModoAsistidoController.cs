/*
 * Runs an assisted-mode panel. At start it fills the panel texts from LocalizationGame through
 * fixed child paths. It hides the offer button unless DataManager reports more than 25 attempts
 * and the player is not already in assisted mode. The button is shown or hidden by toggling child
 * 0 through short coroutines guarded by botonModoAsistidoVisible, and QuitarModoAsistido turns off
 * every child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ModoAsistidoController : MonoBehaviour
{
	private DataManager _dm;
	private PlayerController _player;

	/// <summary>
	/// Starts true, so the first hide request really hides the button and a show request is ignored
	/// until it has been hidden.
	/// </summary>
	private bool botonModoAsistidoVisible = true;

	private int cantidadIntentos = 25;


	void Start()
    {
		transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.textoAyuda;
		transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.texto1Guia;
		transform.GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text = LocalizationGame.texto2Guia;
		transform.GetChild(1).GetChild(0).GetChild(2).GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.palabraActivar;

		_dm = FindObjectOfType(typeof(DataManager)) as DataManager;
		_player = FindObjectOfType(typeof(PlayerController)) as PlayerController;


		if (_dm && _player)
		{
			// In effect the button stays only when attempts exceed 25 and assisted mode is off.
			// Examples: 20 attempts hides it, 30 with the mode off keeps it, and 30 with the mode
			// on hides it. If either object is missing, nothing is hidden.
			if (_dm.DevuelveIntentos() <= cantidadIntentos || (_dm.DevuelveIntentos() > cantidadIntentos && _player.DevuelveModoAsistido()))
			{
				QuitarBotonModoAsistido();
			}
		}

	}

	/// <summary>
	/// Muestra el botón de modo asistido
	/// </summary>
	public void IniciarBotonModoAsistido()
	{
		if (!botonModoAsistidoVisible)
		{
			// The flag is set before the coroutine starts, so a second call cannot start another
			// one.
			botonModoAsistidoVisible = true;
			StartCoroutine(IniciarBotonModoAsis());
		}		
	}
	private IEnumerator IniciarBotonModoAsis()
	{
		transform.GetChild(0).gameObject.SetActive(true);

		yield return null;
	}

	/// <summary>
	/// Desactiva el botón de modo asistido
	/// </summary>
	public void QuitarBotonModoAsistido()
	{
		if (botonModoAsistidoVisible)
		{
			StartCoroutine(QuitarBotonModoAsis());
		}		
	}

	private IEnumerator QuitarBotonModoAsis()
	{
		transform.GetChild(0).gameObject.SetActive(false);
		botonModoAsistidoVisible = false;

		yield return null;
	}

	/// <summary>
	/// Quita todo si el player decide quitar modo asistido
	/// </summary>
	public void QuitarModoAsistido()
	{
		StartCoroutine(QuitarModoAsis());
	}

	private IEnumerator QuitarModoAsis()
	{
		// Deactivates child 0 and every other child, so the whole panel disappears, not just the
		// button.
		for (int a = 0; a < transform.childCount; a++)
		{
			transform.GetChild(a).gameObject.SetActive(false);
		}
		botonModoAsistidoVisible = false;

		yield return null;
	}
}
