/*
 * Plays the character leaving through a pipe: it fades in, rises three units, then starts the
 * level-complete sequence once. Start picks the sprite and launches the fade coroutine, and
 * FixedUpdate moves the object until it reaches the target height.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerPasandoTuberia : MonoBehaviour {

	private bool pasar;
	private float destinoY;
	private SpriteRenderer spr;
	private float velocidad = 0.15f;
	private bool llamarLevelComplete;
	public Sprite[] spritesPersonajes;

	// Use this for initialization
	void Start () {
		// The target is fixed once from the start position. At 0.15 units per physics step, the
		// climb takes 20 fixed updates.
		destinoY = transform.position.y + 3;
		spr = GetComponent<SpriteRenderer>();

		if (FindObjectOfType(typeof(DataManager)))
		{
			// The DataManager character index selects the sprite, so the array needs an entry for
			// every index it can return. Without a DataManager the renderer keeps its own sprite.
			spr.sprite = spritesPersonajes[((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje()];
		}
        
		pasar = true;

		StartCoroutine(PonerVisible());

		if (GetComponent<AudioSource>())
		{
			GetComponent<AudioSource>().Play();
		}
	}

	void FixedUpdate ()	{
		if (pasar)
		{
			Vector3 destino = new Vector3(transform.position.x,destinoY,transform.position.z);
			transform.position = Vector3.MoveTowards(transform.position, destino, velocidad);

			// MoveTowards never overshoots, so y lands exactly on destinoY. The
			// llamarLevelComplete flag stops Iniciar from being called again on later steps.
			if (transform.position.y >= destinoY)
			{
				if (!llamarLevelComplete)
				{
					llamarLevelComplete = true;
					if (FindObjectOfType(typeof(LevelCompleteController)))
					{
						((LevelCompleteController)FindObjectOfType(typeof(LevelCompleteController))).Iniciar();
					}
				}
			}
		}
	}

	IEnumerator PonerVisible()
	{
		// Adds 0.1 alpha every 0.025 real seconds until the sprite is half opaque. Starting from
		// zero, this takes about five steps.
		while (spr.color.a < 0.5f)
		{
			spr.color = new Color(spr.color.r,spr.color.g,spr.color.b,spr.color.a + 0.1f);
			yield return new WaitForSecondsRealtime(0.025f);
		}
	}
}
