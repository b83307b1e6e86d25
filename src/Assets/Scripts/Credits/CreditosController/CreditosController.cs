/*
 * Opens and closes the credits panel by switching every child of this object on or off.
 * opcionesIniciado guards both calls: a second open is ignored, and only an open panel can be
 * closed. Start fills three texts under the second child with localized strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CreditosController : MonoBehaviour
{
	private bool opcionesIniciado;

	void Start ()
	{
		//Textos del menú de créditos localizados
		transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = LocalizationGame.textoCreditos1;
		transform.GetChild (1).GetChild (1).GetComponent<Text> ().text = LocalizationGame.textoCreditos2;

		transform.GetChild (1).GetChild (2).GetComponent<Text> ().text = LocalizationGame.textoCreditos3;
	}

	public void IniciarCreditos()
	{
		if (!opcionesIniciado) {
			opcionesIniciado = true;
			StartCoroutine (IniciarCredits ());
		}
	}
		
	IEnumerator IniciarCredits()
	{		
		// Every child is switched on, including index 1, which holds the texts.
		for(int i = 0; i < transform.childCount; i++){
			transform.GetChild (i).gameObject.SetActive (true);
		}
			
		yield return null;
	}

	public void QuitarCreditos()
	{
		if (opcionesIniciado) {
			StartCoroutine (QuitarCredits ());
		}
	}

	IEnumerator QuitarCredits()
	{		
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}

		opcionesIniciado = false;
		yield return null;
	}
}
