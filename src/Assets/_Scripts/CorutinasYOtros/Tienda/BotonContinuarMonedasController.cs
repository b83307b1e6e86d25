/*
 * Button that pays coins to continue after dying. Pressing it dims and shrinks it. Releasing it
 * restores the scale, and only if the pointer is still over this button does it attempt payment.
 * With enough coins it charges the price, passes 100 to SumarPrecioRevivirMonedas and starts
 * Revivir. Otherwise it opens the shop and resets so it can be tried again. Revivir locks the
 * video and decline buttons, stores the player's checkpoint in DataManager, counts an attempt and
 * reloads the active scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotonContinuarMonedasController : MonoBehaviour {

	private bool botonTocado;
	/// <summary>
	/// Default price, shown and used only when no DataManager supplies one.
	/// </summary>
	private int precioRevivirMonedas = 100;

	[SerializeField] private bool bloqueado;
	private Text textoBotonMonedas;

	void Start()
	{
		// The same child path (child 0, then its child 1) is recolored in both handlers, so the
		// hierarchy must keep this order.
		textoBotonMonedas = transform.GetChild(0).GetChild(1).GetComponent<Text>();

		if (FindObjectOfType(typeof(DataManager)))
		{
			precioRevivirMonedas = ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePrecioRevivirMonedas();

			textoBotonMonedas.text = precioRevivirMonedas.ToString();
		}
	}
	/// <summary>
	/// Raycasts the UI at the pointer position. It returns true only when the topmost hit is the
	/// object named "BotonContinuarMonedas", so renaming that object disables payment.
	/// </summary>
	private bool IsPointerOverUIObject() {
		PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
		eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		List<RaycastResult> results = new List<RaycastResult>();
		EventSystem.current.RaycastAll(eventDataCurrentPosition, results);

		if (results.Count > 0)
		{
			if (results[0].gameObject.name == "BotonContinuarMonedas")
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

	public void TocandoContinuarMonedas()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, disminuir escala
				GetComponent<RectTransform>().localScale = new Vector3(0.9f,0.9f,GetComponent<RectTransform>().localScale.z);

				Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
				// 100/255 is about 0.39, a gray tint that shows the pressed state. The release
				// handler sets it back to white.
				imagenFondo.color = new Vector4(100f/255f,100f/255f,100f/255f,1);

				Image imagenMonedas = transform.GetChild(0).GetChild(0).GetComponent<Image>();
				imagenMonedas.color = new Vector4(100f/255f,100f/255f,100f/255f,1);

				Text textoMonedas = transform.GetChild(0).GetChild(1).GetComponent<Text>();
				textoMonedas.color = new Vector4(100f/255f,100f/255f,100f/255f,1);
				
				if (GetComponent<AudioSource>())
				{
					GetComponent<AudioSource>().Play();
				}
			}
		}
	}

	public void BotonContinuarMonedasTocado()
	{
		if (!bloqueado)
		{
			if (!botonTocado)
			{
				//Quitar el potenciador visual, aumentar escala
				GetComponent<RectTransform>().localScale = new Vector3(1f,1f,GetComponent<RectTransform>().localScale.z);

				// Releasing outside the button cancels the press: the scale is already restored,
				// and the else branch whitens the colors again.
				if(IsPointerOverUIObject())
				{
					// The flag is set before the coin check so repeated release events cannot
					// charge twice. It is cleared only when the player lacks coins.
					botonTocado = true;

					if (FindObjectOfType(typeof(DataManager)))
					{
						// Example: price 100 and 250 coins leads to RestarMonedas(100) and then
						// the revive. With 80 coins the shop opens instead.
						if (((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas() >= precioRevivirMonedas)
						{
							((DataManager)FindObjectOfType(typeof(DataManager))).RestarMonedas(precioRevivirMonedas);
							((DataManager)FindObjectOfType(typeof(DataManager))).SumarPrecioRevivirMonedas(100);

							StartCoroutine(Revivir());
						}
						else
						{
							Debug.Log("NO HAY MONEDAS");

							if (FindObjectOfType(typeof(TiendaController)))
							{
								((TiendaController)FindObjectOfType(typeof(TiendaController))).IniciarTienda();
							}

							Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
							imagenFondo.color = new Vector4(1,1,1,1);

							Image imagenMonedas = transform.GetChild(0).GetChild(0).GetComponent<Image>();
							imagenMonedas.color = new Vector4(1,1,1,1);

							Text textoMonedas = transform.GetChild(0).GetChild(1).GetComponent<Text>();
							textoMonedas.color = new Vector4(1,1,1,1);

							botonTocado = false;
						}
					}
				}
				else
				{
					Image imagenFondo = transform.GetChild(0).GetComponent<Image>();
					imagenFondo.color = new Vector4(1,1,1,1);

					Image imagenMonedas = transform.GetChild(0).GetChild(0).GetComponent<Image>();
					imagenMonedas.color = new Vector4(1,1,1,1);

					Text textoMonedas = transform.GetChild(0).GetChild(1).GetComponent<Text>();
					textoMonedas.color = new Vector4(1,1,1,1);
				}
			}
		}
	}

	/// <summary>
	/// The other two continue buttons are locked first, so no second choice can start during the
	/// 0.1 s realtime wait before the scene reloads.
	/// </summary>
	IEnumerator Revivir()
	{
		if (FindObjectOfType(typeof(BotonContinuarVideoController)))
		{
			((BotonContinuarVideoController)FindObjectOfType(typeof(BotonContinuarVideoController))).Bloquear(true);
		}
		if (FindObjectOfType(typeof(BotonNoContinuarController)))
		{
			((BotonNoContinuarController)FindObjectOfType(typeof(BotonNoContinuarController))).Bloquear(true);
		}

		 
        yield return new WaitForSecondsRealtime(0.1f);

        if (FindObjectOfType(typeof(PlayerController)))
        {
            // The checkpoint comes from the PlayerController before the reload, because reloading
            // the scene replaces the player. DataManager carries it into the new scene.
            GameObject checkPointRevivir = ((PlayerController)FindObjectOfType(typeof(PlayerController))).DevuelveCheckPointRevivir();

            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignaRevivir(checkPointRevivir);

            ((DataManager)FindObjectOfType(typeof(DataManager))).SumarIntentos(1);

            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
	}

	/// <summary>
	/// Lets other continue buttons lock this one while they act.
	/// </summary>
	public void Bloquear(bool valor)
	{
		bloqueado = valor;
	}
}
