/*
 * Drives a boss face that chases the player up the y axis and wipes out objects tagged "Enemigo"
 * that it touches. Start sets the follow gap from the screen aspect ratio and hides the face
 * sprite. FixedUpdate then fades the face in once the game is unpaused, waits for the player to
 * reach y 16, and rushes up to within espacioPlayer of them. After that it speeds up or slows down
 * to keep the gap between espacioPlayer and espacioMaximoPlayer. The animator's "Enfadado" and
 * "Sonriendo" flags follow that gap, limited by a one-second cooldown, and switch to a laugh with
 * a sound when the player dies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemigoJefe1Controller : MonoBehaviour
{
    /// <summary>
    /// Looked up in Start and again on every FixedUpdate while missing, so the boss does nothing
    /// until a PlayerController exists.
    /// </summary>
    private PlayerController _player;

    public ParticleSystem partiMuerte;
    public ParticleSystem partiMuerte2;

    /// <summary>
    /// inicioEntrada turns true when the player reaches y 16, and entradaHecha turns true when the
    /// fast entry has closed to espacioPlayer; together they split FixedUpdate into waiting, entry
    /// and chase phases.
    /// </summary>
    private bool inicioEntrada;
    private bool entradaHecha;
    /// <summary>
    /// Preferred and maximum distance below the player, in world units; Start raises them to 8 and
    /// 10 on tall screens.
    /// </summary>
    private float espacioPlayer = 7;
    private float espacioMaximoPlayer = 9;
    /// <summary>
    /// Current chase step per fixed update; it rises by 0.01 per step while the boss is too far and
    /// falls back toward velocidadMinima when it is too close.
    /// </summary>
    private float velocidad = 0.09f;
    private float velocidadMinima = 0.09f;
    /// <summary>
    /// Set while catching up, and it blocks the neutral face until a too-close step lowers
    /// velocidad again.
    /// </summary>
    private bool acelerando;
    /// <summary>
    /// False for one real second after each face change made during the chase.
    /// </summary>
    private bool puedeCambiarCara = true;

    private Animator animCara;
    private bool invisible;
    private AudioSource _sonido;
    private AudioSource _sonidoDestruccion;
    public AudioClip clipRisa2;

    // Start is called before the first frame update
    void Start()
    {
        _sonido = GetComponent<AudioSource>();
        // Child order matters: index 0 is the face (Animator and SpriteRenderer), and index 1
        // holds the destruction sound.
        _sonidoDestruccion = transform.GetChild(1).GetComponent<AudioSource>();

        if (FindObjectOfType(typeof(PlayerController)))
        {
            _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
        }

        animCara = transform.GetChild(0).GetComponent<Animator>();

        animCara.SetBool("Sonriendo", true);

        float alturaEntreAnchura;
        // Both values are cast to float first, because integer division would truncate 2340/1080
        // to 2.
        alturaEntreAnchura = (float)Screen.height / Screen.width;
        // Invariant culture keeps the dot separator on any device locale; for example, 2340x1080
        // gives 2.1666…, which becomes "2.17" and selects the 8/10 gap.
        string alturaRedondeada = alturaEntreAnchura.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        if (alturaRedondeada == "2.17" || alturaRedondeada == "2.16" || alturaRedondeada == "2.00")
        {
            espacioPlayer = 8;
            espacioMaximoPlayer = 10;
        }
        else if (alturaRedondeada == "1.33")
        {
            espacioPlayer = 7;
            espacioMaximoPlayer = 9;
        }

        SpriteRenderer spr = transform.GetChild(0).GetComponent<SpriteRenderer>();
        // The face starts fully transparent until PonerCaraVisible fades it in.
        spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 0);
        invisible = true;
    }

    void FixedUpdate()
    {
        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)))
            {
                _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
            }
        }

        if (_player)
        {
            // The fade starts only once, on the first fixed step in which the game is not paused.
            if (invisible && !_player.DevuelvePausado())
            {
                StartCoroutine(PonerCaraVisible());
                invisible = false;
            }

            // Movement runs only in active play; the gravityScale check holds the boss still while
            // the player's Rigidbody2D has zero or negative gravity.
            if (!_player.DevuelveNivelCompletado() && !_player.DevuelveMuerto() && !_player.DevuelvePausado() && _player.GetComponent<Rigidbody2D>().gravityScale > 0)
            {
                if (!inicioEntrada)
                {
                    if (_player.transform.position.y >= 16)
                    {
                        inicioEntrada = true;
                        animCara.SetBool("Enfadado", true);
                        animCara.SetBool("Sonriendo", false);
                    }
                }

                if (inicioEntrada && !entradaHecha)
                {
                    Vector3 target = new Vector3(transform.position.x, _player.transform.position.y, transform.position.z);
                    // The step is a fixed 0.5 units per fixed update, far above the chase speed,
                    // so the entry closes the distance quickly.
                    transform.position = Vector3.MoveTowards(transform.position, target, 0.5f);

                    // For example, with the player at y 20 and a gap of 7, the entry ends once the
                    // boss is at y 13 or higher.
                    if (transform.position.y >= _player.transform.position.y - espacioPlayer)
                    {
                        entradaHecha = true;
                    }

                    if (_sonido)
                    {
                        _sonido.Stop();
                    }
                }
                else if (entradaHecha)
                {
                    // The gap is the player's y minus the boss's y; for example, a gap of 10
                    // against a maximum of 9 raises velocidad from 0.09 to 0.10 to 0.11, one step
                    // per fixed update, until the gap is 9 or less.
                    if (_player.transform.position.y - transform.position.y > espacioMaximoPlayer)
                    {
                        velocidad += 0.01f;
                        animCara.SetBool("Enfadado", true);
                        animCara.SetBool("Sonriendo", false);
                        acelerando = true;
                    }
                    else
                    {
                        if (!acelerando)
                        {
                            // The neutral face shows only inside the band from espacioPlayer to
                            // espacioMaximoPlayer, and not while acelerando is still set.
                            if (_player.transform.position.y - transform.position.y >= espacioPlayer && _player.transform.position.y - transform.position.y <= espacioMaximoPlayer)
                            {
                                if (puedeCambiarCara)
                                {
                                    animCara.SetBool("Enfadado", false);
                                    animCara.SetBool("Sonriendo", false);
                                    puedeCambiarCara = false;
                                    StartCoroutine(PuedeCambiarCara());
                                }
                            }
                        }

                        if (_player.transform.position.y - transform.position.y < espacioPlayer)
                        {
                            if (velocidad > velocidadMinima)
                            {
                                velocidad -= 0.01f;

                                // The clamp absorbs floating-point drift from repeated 0.01
                                // subtractions.
                                if (velocidad <= velocidadMinima)
                                {
                                    velocidad = velocidadMinima;
                                }

                                acelerando = false;
                            }

                            if (puedeCambiarCara)
                            {
                                animCara.SetBool("Enfadado", true);
                                animCara.SetBool("Sonriendo", false);
                                puedeCambiarCara = false;
                                StartCoroutine(PuedeCambiarCara());
                            }
                        }
                    }

                    Vector3 target = new Vector3(transform.position.x, _player.transform.position.y, transform.position.z);
                    // MoveTowards never passes the player's y, so velocidad is the largest step,
                    // not a guaranteed one.
                    transform.position = Vector3.MoveTowards(transform.position, target, velocidad);
                }
            }

            // This check sits outside the active-play block, so the laugh still happens after
            // death stops the chase.
            if (_player.DevuelveMuerto())
            {
                animCara.SetBool("Enfadado", false);
                animCara.SetBool("Sonriendo", true);

                // The isPlaying guard stops the clip from restarting every fixed step, so it plays
                // again only after it ends.
                if (!_sonido.isPlaying)
                {
                    _sonido.clip = clipRisa2;
                    _sonido.volume = 0.5f;
                    _sonido.Play();
                }
            }
        }
    }

    private IEnumerator PonerCaraVisible()
    {
        var spr = transform.GetChild(0).GetComponent<SpriteRenderer>();

        // Adds 0.01 alpha every 0.01 real seconds, about 100 steps; the realtime waits keep the
        // fade going when Time.timeScale is 0.
        while (spr.color.a < 1)
        {
            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, spr.color.a + 0.01f);
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }

    /// <summary>
    /// After two real seconds, the face returns to neutral.
    /// </summary>
    private IEnumerator QuitarCaraEnfadado()
    {
        yield return new WaitForSecondsRealtime(2f);
        animCara.SetBool("Enfadado", false);
        animCara.SetBool("Sonriendo", false);
    }

    private IEnumerator PuedeCambiarCara()
    {
        yield return new WaitForSecondsRealtime(1f);
        puedeCambiarCara = true;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemigo")
        {
            // Removing the collider keeps the same enemy from triggering again.
            Destroy(col.gameObject.GetComponent<Collider2D>());

            if (col.gameObject.GetComponent<SpriteRenderer>())
            {
                SpriteRenderer spr1 = col.gameObject.GetComponent<SpriteRenderer>();
                // The enemy is hidden with alpha 0 rather than deactivated, so the particle
                // systems parented to it below stay active.
                spr1.color = new Color(spr1.color.r, spr1.color.g, spr1.color.b, 0);

                if (col.gameObject.transform.childCount > 0)
                {
                    if (col.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>())
                    {
                        SpriteRenderer spr2 = col.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>();
                        spr2.color = new Color(spr2.color.r, spr2.color.g, spr2.color.b, 0);
                    }
                }

                var psInst = Instantiate(partiMuerte, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z), Quaternion.identity);
                psInst.transform.localScale = col.transform.localScale;
                // Parenting makes the particles follow the enemy and go away with it when it is
                // destroyed.
                psInst.transform.SetParent(col.gameObject.transform);
                psInst.Play();

                var psInst2 = Instantiate(partiMuerte2, new Vector3(col.transform.position.x, col.transform.position.y, col.transform.position.z), Quaternion.identity);
                psInst2.transform.localScale = col.transform.localScale;
                psInst2.transform.SetParent(col.gameObject.transform);
                psInst2.Play();
            }

            if (_sonidoDestruccion)
            {
                if (!_player.DevuelveMuerto())
                {
                    _sonidoDestruccion.Play();
                }
            }
        }
    }
}
