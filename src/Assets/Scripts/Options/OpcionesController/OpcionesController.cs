using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//Script que se encarga de activar el menú de opciones, de darle a los textos sus respectivos mensajes en otros idiomas, de arrancarlo y cerrarlo y de iniciar el nivel de nuevo
public class OpcionesController : MonoBehaviour
{
	private bool opcionesIniciado;
	private bool reiniciar;

	void Start ()
	{
		transform.GetChild (1).GetChild (5).GetChild (0).GetChild (0).GetComponent<Text> ().text = LocalizationGame.textoOpcionesRestore1;
		transform.GetChild (1).GetChild (5).GetChild (0).GetChild (1).GetComponent<Text> ().text = LocalizationGame.textoOpcionesRestore2;
	}

	public void IniciarOpciones()
	{
		if (!opcionesIniciado) {
			opcionesIniciado = true;
			StartCoroutine (IniciarOptions ());
		}
	}
		
	IEnumerator IniciarOptions()
	{		
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild (i).gameObject.SetActive (true);
		}
			
		yield return null;
	}

	public void QuitarOpciones()
	{
		if (opcionesIniciado) {
			StartCoroutine (QuitarOptions ());
		}
	}

	IEnumerator QuitarOptions()
	{		
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}

		opcionesIniciado = false;
		yield return null;

		if (reiniciar) {
			reiniciar = false;
			((GameControl)FindObjectOfType (typeof(GameControl))).ReiniciarNivel ();
		}
	}

	public void AsignarReiniciar(bool valor)
	{
		reiniciar = valor;
	}
}
