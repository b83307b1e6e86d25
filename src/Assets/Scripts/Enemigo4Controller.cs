/*
 * Once the player is at or above this enemy's height, slides its two child objects toward world x
 * = 0 each physics step. The trigger is checked only while the player is alive and unpaused, but
 * once moviendo is set the closing runs regardless, and movido ends it.
 */
using UnityEngine;

public class Enemigo4Controller : MonoBehaviour {
	
	private bool moviendo = false;
	private bool movido = false;
	private GameObject izquierda;
	private GameObject derecha;
	public float velocidad = 0.25f;
	
	private PlayerController _player;
	// Use this for initialization
	void Start () {
		if (FindObjectOfType (typeof(PlayerController)))
		{
			_player = (PlayerController) FindObjectOfType (typeof(PlayerController));

		}

		// Needs at least two children: child 0 closes from the left, child 1 from the right.
		izquierda = transform.GetChild (0).gameObject;
		derecha = transform.GetChild (1).gameObject;


	}

	void FixedUpdate () {

		if (!_player)
		{

			if (FindObjectOfType (typeof(PlayerController)))
			{
				_player = (PlayerController) FindObjectOfType (typeof(PlayerController));

			}

		}

		if (_player) {

			if (!_player.DevuelveMuerto () && !_player.DevuelvePausado () && !moviendo) {

		
				if (_player.transform.position.y >= transform.position.y)
			
				{
					
					moviendo = true;
					
				}


				
				
			}

		}

		if (moviendo && !movido) {

			if (izquierda && derecha)
			{

				Vector3 posI = new Vector3(0f,izquierda.transform.position.y,izquierda.transform.position.z);

				// MoveTowards moves at most velocidad units per call, e.g. 0.25 per physics step
				// by default.
				izquierda.transform.position = Vector3.MoveTowards(izquierda.transform.position,posI,velocidad);

				Vector3 posD = new Vector3(0f,derecha.transform.position.y,derecha.transform.position.z);
				
				derecha.transform.position = Vector3.MoveTowards(derecha.transform.position,posD,velocidad);

				if (izquierda.transform.position.x >= 0)
				{
					if (derecha.transform.position.x <= 0)
					{
						movido = true;
					}

				}
			}
		}
	}


}
