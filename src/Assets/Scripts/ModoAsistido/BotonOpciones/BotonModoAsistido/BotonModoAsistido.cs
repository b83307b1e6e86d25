/*
 * Opens the assisted-mode panel. A press shrinks the button to 90% and plays its sound if there is
 * an AudioSource. A release restores the scale, and if the frontmost UI hit under the pointer is
 * named BotonModoAsistido, it locks the button and switches on every child of CanvasModoAsistido.
 * The lock stays until Bloquear(false) is called, which BotonCerrarModoAsistido does when it
 * closes the panel.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;

public class BotonModoAsistido : MonoBehaviour
{
	private bool bloqueado, botonTocado;
	private RectTransform _transform;

	void Start ()
	{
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

		// Only results[0], the frontmost hit, is compared, so a release over an element stacked on
		// top of the button is ignored.
		if (results.Count > 0) {
			if (results [0].gameObject.name == "BotonModoAsistido") {
				return true;
			} else
				return false;
		} else
			return false;
	}

	public void TocandoBotonModoAsistido()
	{
		if (!bloqueado && !botonTocado) {
			_transform.localScale = new Vector3 (0.9f, 0.9f, _transform.localScale.z);

            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
		}
	}

	public void BotonModoAsistidoTocado()
	{
		if (!bloqueado && !botonTocado) {
			_transform.localScale = new Vector3 (1f, 1f, _transform.localScale.z);

			if (IsPointerOverUIObject()) {
				// The button locks first, so repeated releases while the panel is open do nothing.
				bloqueado = true;
				StartCoroutine (ActivarPanelModoAsistido ());
			}
		}
	}

	IEnumerator ActivarPanelModoAsistido()
	{
		GameObject canvasModoAsistido = GameObject.Find ("CanvasModoAsistido").gameObject;

		for(int i = 0; i < canvasModoAsistido.transform.childCount; i++){
			canvasModoAsistido.transform.GetChild (i).gameObject.SetActive (true);
		}

		yield return null;
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
