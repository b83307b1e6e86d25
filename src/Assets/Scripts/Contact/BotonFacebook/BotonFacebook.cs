using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class BotonFacebook : MonoBehaviour
{
	private bool bloqueado, botonTocado, appAbierta;

	void Start ()
	{

	}

	/// <summary>
	/// Only the topmost hit counts and must be named exactly "BotonIconoFacebook"; no hits gives
	/// false.
	/// </summary>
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
			if (results [0].gameObject.name == "BotonIconoFacebook") {
				return true;
			} else
				return false;
		} else
			return false;
	}

	public void TocandoBotonFacebook()
	{
		if (!bloqueado && !botonTocado) {
			transform.GetComponent<RectTransform>().localScale = new Vector3(0.95f, 0.95f, transform.GetComponent<RectTransform>().localScale.z);
			Image imagen = transform.GetChild (0).GetComponent<Image> ();
			imagen.color = new Vector4 (0.75f, 0.75f, 0.75f, imagen.color.a);

            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
		}
	}

	public void BotonFacebookTocado()
	{
		if (!bloqueado && !botonTocado) {
			transform.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, transform.GetComponent<RectTransform>().localScale.z);
			Image imagen = transform.GetChild (0).GetComponent<Image> ();
			imagen.color = new Vector4 (1f, 1f, 1f, imagen.color.a);

			// Opens only if released over the icon, so dragging off cancels.
			if (IsPointerOverUIObject()) {
				// Cleared first so a pause from an earlier tap cannot suppress this tap's web
				// fallback.
				appAbierta = false;
				Application.OpenURL ("fb://profile/100000000000001");
				StartCoroutine (AbrirWebSinApp ("http://www.facebook.com/100000000000001"));
			}
		}
	}

	//Si la app nativa se abre el juego se pausa; si en 1 segundo no se ha pausado, se abre la web
	IEnumerator AbrirWebSinApp (string url)
	{
		// Realtime, so the wait still ends when Time.timeScale is 0.
		yield return new WaitForSecondsRealtime (1);
		if (!appAbierta) {
			Application.OpenURL (url);
		}
	}

	void OnApplicationPause (bool pausa)
	{
		// OR keeps the pause; the later resume call, with false, must not clear it.
		appAbierta |= pausa;
	}
}
