/*
 * Rate button in the rate popup. It ignores presses until its scale reaches exactly 1. A press
 * stops the Animator, shrinks and dims the button. A release over the button opens the app's store
 * page built from Application.identifier, and five real seconds later it activates child 2 of
 * CanvasRate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class BotonRateController : MonoBehaviour {

	private bool botonTocado;
	[SerializeField] private bool bloqueado;
	private bool visible;
	private RectTransform _transform;

	// Use this for initialization
	void Start () {
		_transform = transform.GetComponent<RectTransform>();

		transform.GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.palabraRate;
    }

	void Update()
	{
		float scaleX = _transform.localScale.x;
		// An exact float comparison: visible becomes true only when the x scale equals 1, and
		// nothing sets it back to false.
		if (scaleX == 1)
		{
			visible = true;
		}
	}

	/// <summary>
	/// Returns true only when the topmost UI hit at the pointer is named "BotonRate".
	/// </summary>
	private bool IsPointerOverUIObject() {
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

		if (results.Count > 0)
		{
			if(results[0].gameObject.name == "BotonRate")
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}

	public void TocandoBotonRate()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				if(visible)
				{

					//El objeto presenta animacion hay que desactivala
					GetComponent<Animator>().enabled = false;

					//Quitar el potenciador visual, disminuir escala
					GetComponent<RectTransform>().localScale = new Vector3(0.9f,0.9f,GetComponent<RectTransform>().localScale.z);

					Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
					imagenFondo.color = new Vector4(100f/255f,100f/255f,100f/255f,1);
					Text texto = transform.GetChild(0).GetChild(0).GetComponent<Text>();
					texto.color = new Vector4(100f/255f,100f/255f,100f/255f,1);

					if (!GetComponent<AudioSource>().isPlaying)
					{
						GetComponent<AudioSource>().Play();
					}
				}
			}
		}
	}

	public void BotonRateTocado()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, aumentar escala
				GetComponent<RectTransform>().localScale = new Vector3(1f,1f,GetComponent<RectTransform>().localScale.z);

				if(IsPointerOverUIObject())
				{
					// After a successful release the flag stays set, so the store page opens only
					// once per popup.
					botonTocado = true;
					Application.OpenURL("market://details?id=" + Application.identifier);
					StartCoroutine(IniciarBotonQuitarRate());
				}
				else
				{
					Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
					imagenFondo.color = new Vector4(1,1,1,1);
					Text texto = transform.GetChild(0).GetChild(0).GetComponent<Text>();
					texto.color = new Vector4(1,1,1,1);
				}
			}
		}
	}

    IEnumerator IniciarBotonQuitarRate()
    {
		// The realtime wait runs even when the time scale is zero.
		yield return new WaitForSecondsRealtime(5);
		if (GameObject.Find("CanvasRate"))
		{
			GameObject.Find("CanvasRate").transform.GetChild(2).gameObject.SetActive(true);
		}
    }
}
