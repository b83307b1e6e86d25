/*
 * Button that declines to continue. It uses the same press and release pattern as the coin button:
 * press dims and shrinks it, and a release that is still over the button counts an attempt, resets
 * the revive price in DataManager and reloads the active scene.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotonNoContinuarController : MonoBehaviour {

	private bool botonTocado;

	[SerializeField] private bool bloqueado;

	void Start()
	{
	}

	/// <summary>
	/// Returns true only when the topmost UI hit at the pointer is named "BotonNoContinuar".
	/// </summary>
	private bool IsPointerOverUIObject() {
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

		if (results.Count > 0)
		{
			if (results[0].gameObject.name == "BotonNoContinuar")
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

	public void TocandoNoContinuar()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, disminuir escala
				GetComponent<RectTransform>().localScale = new Vector3(0.9f,0.9f,GetComponent<RectTransform>().localScale.z);

				Text textoNo = transform.GetChild(0).GetComponent<Text>();
				// The gray tint marks the press. A release outside the button turns the text white
				// again.
				textoNo.color = new Vector4(100f/255f,100f/255f,100f/255f,1);

				if (GetComponent<AudioSource>())
				{
					GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	public void BotonNoContinuarTocado()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, aumentar escala
				GetComponent<RectTransform>().localScale = new Vector3(1f,1f,GetComponent<RectTransform>().localScale.z);

				if(IsPointerOverUIObject())
				{
					// Once set, this flag makes further presses and releases do nothing until the
					// scene reloads.
					botonTocado = true;

					if (FindObjectOfType(typeof(DataManager)))
					{
						((DataManager)FindObjectOfType(typeof(DataManager))).SumarIntentos(1);
					}

					// The revive price is reset here, so declining undoes the price increases
					// applied by earlier coin revives.
					if (FindObjectOfType(typeof(DataManager)))
					{
						((DataManager)FindObjectOfType(typeof(DataManager))).ReiniciarPrecioRevivirMonedas();
					}

					SceneManager.LoadScene(SceneManager.GetActiveScene().name);
				}
				else
				{
					Text textoNo = transform.GetChild(0).GetComponent<Text>();
					textoNo.color = new Vector4(1,1,1,1);
				}
			}
		}
	}

	/// <summary>
	/// Used by the coin revive coroutine to lock this button while a revive is in progress.
	/// </summary>
	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
