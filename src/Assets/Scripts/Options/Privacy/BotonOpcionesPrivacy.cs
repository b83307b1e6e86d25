/*
 * Opens the consent screen from the options menu. A press shrinks the button to 90% and greys its
 * image, keeping the alpha read at start. A release restores them, and if the frontmost UI hit
 * under the pointer is named BotonOpcionesPrivacyPolicy, it switches on every child of
 * CanvasConsent. Unlike the assisted-mode buttons, it does not lock itself after opening.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class BotonOpcionesPrivacy : MonoBehaviour
{
	private bool bloqueado, botonTocado;
	private Image imagenBoton;
	private RectTransform _transform;
	private float opacityBoton;

	void Start()
	{
		imagenBoton = transform.GetChild (0).GetComponent<Image> ();

		// The starting alpha is kept so the pressed tint changes only the colour, never the
		// transparency set in the scene.
		opacityBoton = imagenBoton.color.a;
		_transform = GetComponent<RectTransform>();
	}

	private bool IsPointerOverUIObject()
	{
		//Referenced from Unity Doc - http://docs.unity3d.com/ScriptReference/EventSystems.EventSystem.IsPointerOverGameObject.html
		//Set up the new Pointer Event
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		//Set the Pointer Event Position to that of the mouse
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		//Create a list of Raycast Results
		List<RaycastResult> results = new List<RaycastResult>();
		//Raycast using the Graphics Raycaster and mouse click position

		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

		if (results.Count > 0) {
			if (results [0].gameObject.name == "BotonOpcionesPrivacyPolicy") {
				return true;
			} else
				return false;
		} else
			return false;
	}

	public void TocandoBotonPrivacy()
	{
		if (!bloqueado && !botonTocado) {
			_transform.localScale = new Vector3 (0.9f, 0.9f, _transform.localScale.z);
			imagenBoton.color = new Vector4( 100 / 255f, 100 / 255f, 100 / 255f, opacityBoton);

            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
		}
	}

	public void BotonPrivacyTocado()
	{
		if (!bloqueado && !botonTocado) {
			_transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);
			imagenBoton.color = new Vector4( 1f, 1f, 1f, opacityBoton);

			if (IsPointerOverUIObject()) {
				// GameObject.Find runs on every loop pass, and it finds only active objects, so
				// CanvasConsent itself must be active.
				for (int i = 0; i < GameObject.Find ("CanvasConsent").transform.childCount; i++) {
					GameObject.Find ("CanvasConsent").transform.GetChild (i).gameObject.SetActive (true);
				}
			}
		}
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
