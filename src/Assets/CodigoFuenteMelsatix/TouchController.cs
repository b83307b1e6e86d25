/*
 * Keeps one touch reader alive across scene loads. While the level is neither completed nor
 * paused, it tells the player once at the start of each mouse or touch press. A new scene's player
 * must be handed in through `AsignarPlayer`, because `Start` runs only for the first instance.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
    private PlayerController _player;
    /// <summary>
    /// Static, so it holds the first instance across scenes.
    /// </summary>
    private static GameObject _instantiate;
    private Vector2 primeraPos;
    private Vector2 primeraPosDash;
    private Vector2 ultimaPos;
    private Vector2 ultimaPosDash;
    private bool touching;
    private float tiempoInicial;
    private float tiempoFinal;
    private float dist;
    private float angle;

    private bool comprobarTocar;

    private void Awake()
    {
        if (_instantiate == null)
        {
            _instantiate = gameObject;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Copies created by later scene loads remove themselves here.
            Destroy(gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        if (FindObjectOfType(typeof(PlayerController)))
        {
           _player= (PlayerController)FindObjectOfType(typeof(PlayerController));
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (_player)
        {
            // Si el nivel no está completado ni el player pausado
            if (!_player.DevuelveNivelCompletado()
                && !_player.DevuelvePausado())
            {
                comprobarTocar = true;
            }
            // Si el nivel está completado o el player está pausado
            else
            {
                comprobarTocar = false;
            }
        }
        else
        {
            comprobarTocar = false;
        }

        // Si puedo comprobar el touch
        if (comprobarTocar)
        {
            // `GetMouseButton(0)` stays true while held. The `touching` latch makes
            // `AsignarTocando` fire only on the frame the press begins.
            if (Input.GetMouseButton(0))
            {
                if (!touching)
                {
                    touching = true;

                    _player.AsignarTocando();
                }
            }
            else
            {
                // While checking is off, this branch never runs, so `touching` keeps its last
                // value.
                touching = false;
            }
        }
    }

    public bool DevuelveTouching()
    {
        return touching;
    }

    /// <summary>
    /// Clearing `touching` means a press already held when the player is swapped is reported to the
    /// new player on the next checked frame.
    /// </summary>
    public void AsignarPlayer(PlayerController player)
    {
        _player = player;
        touching = false;
    }
}
