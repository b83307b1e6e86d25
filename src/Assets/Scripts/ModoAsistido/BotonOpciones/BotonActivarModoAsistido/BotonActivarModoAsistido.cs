/*
 * Handles the button that turns assisted mode on. A press shrinks it to 90% and greys its image
 * and label. A release restores them, and if the frontmost UI hit under the pointer is named
 * BotonActivarModoAsistido, it locks the button. It then tells DataManager and PlayerController to
 * enable assisted mode and asks ModoAsistidoController to close its panel. Each object is found
 * with FindObjectOfType and is skipped if it is absent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;

public class BotonActivarModoAsistido : MonoBehaviour
{
	/// <summary>
	/// A successful release sets bloqueado, so the button ignores later presses until
	/// Bloquear(false) is called.
	/// </summary>
	private bool bloqueado, botonTocado;
	private Image imagenBotonActivar;
	private Text textoBotonActivar;
	private RectTransform _transform;

	void Start ()
	{
		imagenBotonActivar = transform.GetChild (0).GetComponent<Image> ();
		textoBotonActivar = transform.GetChild (0).GetChild (0).GetComponent<Text> ();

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
			if (results [0].gameObject.name == "BotonActivarModoAsistido") {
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
			// 100/255 is about 0.39, a mid-grey tint, with alpha forced to 1.
			imagenBotonActivar.color = new Vector4( 100 / 255f, 100 / 255f, 100 / 255f, 1);
			textoBotonActivar.color = new Vector4( 100 / 255f, 100 / 255f, 100 / 255f, 1);

            // The sound plays only when an AudioSource is attached, and Play restarts it even if
            // it is already playing.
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
			imagenBotonActivar.color = new Vector4( 1f, 1f, 1f, 1f);
			textoBotonActivar.color = new Vector4( 1f, 1f, 1f, 1f);

			if (IsPointerOverUIObject()) {
				// The lock is set before the coroutine starts, so a second release cannot trigger
				// activation again.
				bloqueado = true;
				StartCoroutine (ComprobarPubli ());
			}
		}
	}

	IEnumerator ComprobarPubli()
	{
		StartCoroutine (ActivarModoAsistido ());
			
		yield return null;
	}

	IEnumerator ActivarModoAsistido()
	{
		// Each FindObjectOfType runs twice, once as the presence test and once for the call.
		if (FindObjectOfType (typeof(DataManager))) {
			((DataManager)FindObjectOfType (typeof(DataManager))).AsignarModoAsistido (true);
		}

		if (FindObjectOfType (typeof(PlayerController))) {
			((PlayerController)FindObjectOfType (typeof(PlayerController))).AsignaModoAsistido (true);
		}

		if (FindObjectOfType (typeof(ModoAsistidoController))) {
			((ModoAsistidoController)FindObjectOfType (typeof(ModoAsistidoController))).QuitarModoAsistido ();
		}

		yield return null;
	}

	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
