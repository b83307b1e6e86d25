/*
 * Closes the assisted-mode panel by switching off every child of CanvasModoAsistido except the
 * first. It also unlocks any BotonModoAsistido so that button can open the panel again.
 */
using UnityEngine;

public class BotonCerrarModoAsistido : MonoBehaviour
{
	private bool botonTocado;
	private bool bloqueado;

	void Start()
	{

	}

	public void TocandoBotonCerrarModoAsistido()
	{
		if (!bloqueado) {
			if (!botonTocado) {
				GameObject canvasModoAsistido = GameObject.Find ("CanvasModoAsistido").gameObject;

				if (FindObjectOfType (typeof(BotonModoAsistido))) {
					((BotonModoAsistido)FindObjectOfType (typeof(BotonModoAsistido))).Bloquear (false);
				}

				for(int i = 1; i < canvasModoAsistido.transform.childCount; i++){
					canvasModoAsistido.transform.GetChild (i).gameObject.SetActive (false);
				}
			}
		}
	}
}
