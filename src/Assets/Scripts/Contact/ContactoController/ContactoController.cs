/*
 * Shows and hides the contact panel by switching every child of this object on or off. At start it
 * fills texts under the second child with localized strings. contactoIniciado is set on open and
 * cleared on close, so a second open is ignored and a close does nothing unless the panel is open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ContactoController : MonoBehaviour
{
	private bool contactoIniciado;

	void Start ()
	{
		//Textos del menú de contacto localizados
		transform.GetChild (1).GetChild (0).GetComponent<Text> ().text = LocalizationGame.texto1Contacto;
		transform.GetChild (1).GetChild (1).GetComponent<Text> ().text = LocalizationGame.texto2Contacto;
		transform.GetChild (1).GetChild (2).GetComponent<Text> ().text = LocalizationGame.texto3Contacto;
		transform.GetChild (1).GetChild (3).GetComponent<Text> ().text = LocalizationGame.texto4Contacto;

		// Children 4 and 6 of the text container are not assigned here and keep the text set in
		// the scene.
		transform.GetChild (1).GetChild (5).GetComponent<Text> ().text = LocalizationGame.texto5Contacto;

		transform.GetChild (1).GetChild (7).GetComponent<Text> ().text = LocalizationGame.texto6Contacto;
	}

	public void IniciarContacto()
	{
		if (!contactoIniciado) {
			contactoIniciado = true;
			StartCoroutine (IniciarContact ());
		}
	}

	IEnumerator IniciarContact()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (true);
		}

		yield return null;
	}

	public void QuitarContacto()
	{
		if (contactoIniciado) {
			StartCoroutine (QuitarContact ());
		}
	}

	IEnumerator QuitarContact()
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}

		contactoIniciado = false;
		yield return null;
	}
}
