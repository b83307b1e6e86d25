/*
 * Types the localized rate message into a Text one character at a time, with a blip sound per
 * visible character. When typing ends, it activates child 1 of the CanvasRate object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class TextoRateController : MonoBehaviour {

	private Text textoRate;
	private AudioSource _sonidoTexto;

	private string fullText = "The developer needs you!\n\nYour rate helps him to make more content and free updates!";
	private string currentText = string.Empty;
	private bool textoMostrado;
	private float delay = 0.05f;
	private int idioma;

	// Use this for initialization
	void Start () {
		textoRate = transform.GetComponent<Text>();
		_sonidoTexto = GetComponent<AudioSource>();

		// The language index is compared only with 2 and 3, which get a smaller 38-point font.
		idioma = LocalizationGame.DevuelveLenguaje();

		// The localized text replaces the field's default, so the default string is never shown.
		fullText = LocalizationGame.texto1Rate;

		if (idioma == 2 || idioma == 3)
		{
			textoRate.fontSize = 38;
		}

		StartCoroutine(MostrarTexto());
	}

	IEnumerator MostrarTexto() {
        // The loop runs to Length inclusive, so the last substring is the whole text. For example,
        // "Hi" shows "", "H", "Hi" across three delays.
        for (int i = 0; i <= fullText.Length; i++)
        {
           if (!textoMostrado)
		   {
				currentText = fullText.Substring(0, i);
				textoRate.text = currentText;

				// The sound is skipped for whitespace and while a blip is still playing. The i <
				// Length test guards the final full-text step, where fullText[i] would be out of
				// range.
				if( i < fullText.Length && !char.IsWhiteSpace(fullText[i]) && _sonidoTexto && !_sonidoTexto.isPlaying)
				{
					_sonidoTexto.volume = 0.3f;
					float pitchRandom = Random.Range (0.9f,1.1f);
					_sonidoTexto.pitch = pitchRandom;
					_sonidoTexto.Play();
				}

				// Realtime waits keep the typing going even when the time scale is zero.
				yield return new WaitForSecondsRealtime(delay);
			}
        }

		if (GameObject.Find("CanvasRate"))
		{
			GameObject.Find("CanvasRate").transform.GetChild(1).gameObject.SetActive(true);
		}
    }
}
