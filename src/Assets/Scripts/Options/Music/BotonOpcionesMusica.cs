/*
 * Switches all game audio on and off through AudioListener.volume and saves the choice under the
 * PlayerPrefs key musicaActivada, where 0 means on and 1 means off. In the off state the button
 * and note images drop to half alpha.
 */
using UnityEngine;
using UnityEngine.UI;

//Script que controla la activación y desactivación de la música dependiendo de si el botón de música está activado o no
public class BotonOpcionesMusica : MonoBehaviour
{
	private Image imagenBoton;
	private Image imagenNota;
	private bool musicaActivada = true;

	void Start()
	{
		imagenBoton = transform.GetChild (0).GetComponent<Image> ();
		imagenNota = transform.GetChild (0).GetChild (0).GetComponent<Image> ();
	
		// A missing key reads as 0, so a first launch shows music on. Any value other than 0 or 1
		// keeps the default flag and the colours set in the scene.
		if (PlayerPrefs.GetInt ("musicaActivada") == 0) {
			musicaActivada = true;
			imagenBoton.color = new Color (1, 1, 1, 1);
			imagenNota.color = new Color (1, 1, 1, 1);
		} else if (PlayerPrefs.GetInt ("musicaActivada") == 1) {
			musicaActivada = false;
			imagenBoton.color = new Color (1, 1, 1, 0.5f);
			imagenNota.color = new Color (1, 1, 1, 0.5f);
		}
	}

	void Update()
	{
	
	}

	public void TocandoBotonMusica()
	{
		// Pressed look only; the toggle happens in BotonMusicaTocado on release.
		transform.GetComponent<RectTransform> ().localScale = new Vector3 (0.85f, 0.85f, transform.GetComponent<RectTransform> ().localScale.z);
	}

	public void BotonMusicaTocado()
	{
		transform.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, transform.GetComponent<RectTransform> ().localScale.z);	

		if (musicaActivada) {
			musicaActivada = false;
			imagenBoton.color = new Color (1, 1, 1, 0.5f);
			imagenNota.color = new Color (1, 1, 1, 0.5f);
			AudioListener.volume = 0f;
			PlayerPrefs.SetInt ("musicaActivada", 1);
		} else if (!musicaActivada) {
			musicaActivada = true;
			imagenBoton.color = new Color (1, 1, 1, 1);
			imagenNota.color = new Color (1, 1, 1, 1);
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt ("musicaActivada", 0);
		}
	}
}
