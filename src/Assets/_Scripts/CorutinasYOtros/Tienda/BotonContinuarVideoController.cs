/*
 * Drives a "continue by watching a video" UI button. Pressing it shrinks and greys it; releasing
 * restores the scale and, if the pointer is still over this button and a rewarded video is loaded,
 * shows the ad, and otherwise resets the tint. RevivirConPubli then passes the player's revive
 * checkpoint and one extra attempt to DataManager and reloads the active scene. Bloquear sets a
 * lock under which both press handlers do nothing.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotonContinuarVideoController : MonoBehaviour {

	/// <summary>
	/// Set once the ad is requested and never cleared here, so later presses and releases are
	/// ignored.
	/// </summary>
	private bool botonTocado;

	[SerializeField] private bool bloqueado;

	void Start()
	{
	}

	/// <summary>
	/// Raycasts the UI under the mouse and returns true only when the topmost hit is named
	/// "BotonContinuarVideoPubli", so a release dragged off the button does not start the ad.
	/// </summary>
	private bool IsPointerOverUIObject() {
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

		if (results.Count > 0)
		{
			if (results[0].gameObject.name == "BotonContinuarVideoPubli")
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

	public void TocandoContinuarVideoPubli()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, disminuir escala
				GetComponent<RectTransform>().localScale = new Vector3(0.9f,0.9f,GetComponent<RectTransform>().localScale.z);

				Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
				imagenFondo.color = new Vector4(100f/255f,100f/255f,100f/255f,1);
			}
		}
	}

	public void BotonContinuarVideoPubliTocado()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, aumentar escala
				GetComponent<RectTransform>().localScale = new Vector3(1f,1f,GetComponent<RectTransform>().localScale.z);

				// The && chain stops before the cast when no AdsScript exists or no video is
				// loaded.
				if(IsPointerOverUIObject() && FindObjectOfType(typeof(AdsScript)) && ((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
				{
					botonTocado = true;

					((AdsScript)FindObjectOfType(typeof(AdsScript))).ShowRewardBasedVideo(1);
				}
				else
				{
					// Undoes the grey tint set on press when the ad cannot be shown.
					Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
					imagenFondo.color = new Vector4(1,1,1,1);
				}
			}
		}
	}

	public void RevivirConPubli()
	{
		// Without a PlayerController nothing is recorded and the scene is not reloaded.
		if (FindObjectOfType(typeof(PlayerController)))
		{
			GameObject checkPointRevivir = ((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelveCheckPointRevivir();

			if (FindObjectOfType(typeof(DataManager)))
			{
				((DataManager)FindObjectOfType(typeof(DataManager))).AsignaRevivir(checkPointRevivir);
			}

			if (FindObjectOfType(typeof(DataManager)))
			{
				((DataManager)FindObjectOfType(typeof(DataManager))).SumarIntentos(1);
			}

			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
