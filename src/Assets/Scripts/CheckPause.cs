using UnityEngine;

public class CheckPause : MonoBehaviour
{
	public static GameObject _instance;

    void Awake()
    {
		_instance = this.gameObject;
	}
	/// <summary>
	/// Pausa el juego
	/// </summary>
    public void PausarJuego()
    {
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Pausa el controlador del player
	/// </summary>
	public void PausarPlayer()
	{
		if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
		{
			(FindObjectOfType(typeof(PlayerController)) as PlayerController).AsignarPausa(true);
		}
	}

	/// <summary>
	/// Renaude el player
	/// </summary>
	public void RenaudarPlayer()
	{
		if (FindObjectOfType(typeof(PlayerController)) as PlayerController)
		{
			(FindObjectOfType(typeof(PlayerController)) as PlayerController).AsignarPausa(false);
		}
	}
}
