/*
 * Moves an enemy back and forth along x with physics forces, turning at posMinX and posMaxX, while
 * the PlayerController is alive; once the player is dead it stops the body.
 */
using UnityEngine;

public class Enemigo1Controller : MonoBehaviour {

	public float posMaxX;
	public float posMinX;
	public int direccion=1;

	private PlayerController _player;
	public float force = 3;
	public float velocidadMaxima = 2;
	private Rigidbody2D rb2d;
	// Use this for initialization
	void Start () {

		if (FindObjectOfType (typeof(PlayerController)))
		{
			_player = (PlayerController) FindObjectOfType (typeof(PlayerController));

		}
		rb2d = GetComponent<Rigidbody2D>();
	
	}

	void FixedUpdate () {

		// Retries the lookup each physics step, so a player that appears after Start is still
		// picked up.
		if (!_player)
		{

			if (FindObjectOfType (typeof(PlayerController)))
			{
				_player = (PlayerController) FindObjectOfType (typeof(PlayerController));

			}

		}
		if (_player) {
						if (!(_player.DevuelveMuerto ())) {
								
				
				if (direccion == 1) {
					rb2d.AddForce (Vector3.right * force);
		

					// Clamps speed after each push; e.g. with velocidadMaxima 2, an x velocity of
					// 2.4 becomes 2.
					if (rb2d.velocity.x > velocidadMaxima) {
						rb2d.velocity= new Vector2(velocidadMaxima,rb2d.velocity.y);
				}
				
					if (transform.position.x >= posMaxX) {
						direccion = -1;
				}

				}
				else if (direccion == -1) {
					rb2d.AddForce (Vector3.left * force);

					if (rb2d.velocity.x < -velocidadMaxima) {
						rb2d.velocity= new Vector2(-velocidadMaxima, rb2d.velocity.y );
					}

					if (transform.position.x <= posMinX) {
						direccion = 1;
				}

				}

			}
			else{
				rb2d.velocity = new Vector2 (0, 0);
			}
		}

		
	}
}
