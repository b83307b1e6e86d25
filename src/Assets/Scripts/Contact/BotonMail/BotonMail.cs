/*
 * Drives a mail icon button. A press shrinks it and dims its child image, and plays its sound
 * unless that sound is already playing. A release restores both. If the frontmost UI element under
 * the pointer is named BotonIconoMail, it opens a mailto link with an encoded subject and an
 * encoded body that includes the device model and operating system.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;

public class BotonMail : MonoBehaviour
{
	private bool bloqueado, botonTocado;

	void Start ()
	{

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

		// Only results[0], the topmost UI hit, is checked, so a release over another element lying
		// on top of the button does not count.
		if (results.Count > 0) {
			if (results [0].gameObject.name == "BotonIconoMail") {
				return true;
			} else
				return false;
		} else
			return false;
	}

	public void TocandoBotonMail()
	{
		if (!bloqueado && !botonTocado) {
			// Pressed look: the scale drops to 0.95 and the image to 75% grey, keeping z and
			// alpha; BotonMailTocado sets them back to 1.
			transform.GetComponent<RectTransform>().localScale = new Vector3(0.95f, 0.95f, transform.GetComponent<RectTransform>().localScale.z);
			Image imagen = transform.GetChild (0).GetComponent<Image> ();
			imagen.color = new Vector4 (0.75f, 0.75f, 0.75f, imagen.color.a);

            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
		}
	}

	public void BotonMailTocado()
	{
		if (!bloqueado && !botonTocado) {
			transform.GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, transform.GetComponent<RectTransform>().localScale.z);
			Image imagen = transform.GetChild (0).GetComponent<Image> ();
			imagen.color = new Vector4 (1f, 1f, 1f, imagen.color.a);

			// The pointer is checked on release, so dragging off the button before letting go
			// cancels the mail.
			if (IsPointerOverUIObject()) {
				EmailUs ();
			}
		}
	}

	void EmailUs()
	{
		string email = "contact@mail.example";
		string subject = MyEscapeURL ("FEEDBACK/SUGGESTION");
		string body = MyEscapeURL ("Please Enter your message here\n\n\n\n________\n\nPlease Do Not Modify This\n\nModel: "+SystemInfo.deviceModel+"\n\nOS: "+SystemInfo.operatingSystem+"\n\n________");

		Application.OpenURL("mailto:"+email+"?subject="+subject+"&body="+body);
	}

	string MyEscapeURL(string url)
	{
		// EscapeURL writes spaces as '+', which a mailto body does not read as a space, so each
		// '+' is turned into %20.
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}
}
