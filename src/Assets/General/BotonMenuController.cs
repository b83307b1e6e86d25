/*
 * Returns to the "MenuInicio" scene from a UI button once the button's first child image has
 * become fully opaque. A press shrinks the button to 0.9 scale, darkens that image and plays its
 * sound. A release restores the scale and then checks the pointer. If the pointer is still over
 * the button, it locks all further input, resets the DataManager attempts and revive price, and
 * loads the menu. If not, it only restores the image tint.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BotonMenuController : MonoBehaviour {

	bool bloqueado = false;
	bool botonTocado = false;
	bool visible = false;
	Image imagenMenu;

	void Start (){

		imagenMenu = transform.GetChild (0).GetComponent<Image> ();
		
	}

	void Update (){

		// The exact alpha check latches visible to true, and nothing here sets it back, so a
		// fade-in must finish before a press has any effect.
		if(imagenMenu.color.a == 1) {

			visible = true;

		}

	}

	private bool IsPointerOverUIObject() {

		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();

		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);


		if (results.Count > 0) {
			// Only the topmost raycast hit counts, matched by GameObject name, so releasing over
			// another UI element on top of the button cancels the return.
			if (results [0].gameObject.name == "BotonVolverMenu") {

				return true;

			} else {

				return false;

			}
		} else { return false;}

	}

	public void TocandoBotonVolverMenu(){

		if (!bloqueado && !botonTocado) {
			if (visible == true) {
				GetComponent<RectTransform> ().localScale = new Vector3 (0.9f, 0.9f, GetComponent<RectTransform> ().localScale.z);

				imagenMenu.color = new Vector4 (100 / 255f, 100 / 255f, 100 / 255f, 1);
				if(!GetComponent<AudioSource> ().isPlaying) GetComponent<AudioSource> ().Play ();
			}
		}

	}

	public void BotonVolverMenuTocado (){

		if (!bloqueado && !botonTocado) {
			
			GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, GetComponent<RectTransform> ().localScale.z);

			if(IsPointerOverUIObject()) {
				// This is set before the scene load so later press or release events do nothing.
				botonTocado = true;

				if(FindObjectOfType(typeof(DataManager))) {
					((DataManager) FindObjectOfType(typeof(DataManager))).ReiniciarIntentos();
				}

				if(FindObjectOfType(typeof(DataManager))) {
					((DataManager) FindObjectOfType(typeof(DataManager))).ReiniciarPrecioRevivirMonedas();
				}

				StartCoroutine(VolverMenu());

			} else {

				// The release came off the button, so this undoes the grey tint applied on press.
				imagenMenu.color = new Vector4 (255 / 255f, 255 / 255f, 255 / 255f, 1);

			}

		}

	}

	IEnumerator VolverMenu(){

		SceneManager.LoadScene ("MenuInicio");

		yield return null;
	}


}
