/*
 * Runs the player character. AsignarTocando raises a flag that the next allowed physics step turns
 * into one upward jump, and the sensor scripts call in to report landing, death, star pickup and
 * level completion. Landing hides the player's sprite and its children, except children 2 and 3,
 * and shows a separate "PlayerGround" sprite; the next jump swaps them back. A star pickup carries
 * the player on "Estrella" for one second of real time before invincibility blinks out. Death
 * plays effects, shakes the camera, and after 1.5 seconds either shows the continue canvas or
 * reloads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// In Start, 1 divides maxSpeed by 1.5 and 2 divides it by 2; any other value leaves it at 7.5.
    /// </summary>
    public int tamañoChar;

    private Rigidbody2D rb2d;
    private SpriteRenderer spr;

    public ParticleSystem partiMuerte;
    public ParticleSystem partiMuerte2;
    public ParticleSystem partiCompetado;
    /// <summary>
    /// Created from partiAsistido the first time assisted mode is turned on, then parented to the
    /// player and reused after that.
    /// </summary>
    private ParticleSystem particulasAsistido;
    
    public ParticleSystem partiAsistido;

    public AudioClip clipSalto1;
    public AudioClip clipSalto2;
    public AudioClip clipSalto3;
    public AudioClip clipMuerte;
    public AudioClip clipGrounded;
    public AudioClip clipEstrella;
    public AudioClip clipTuberia;
    private AudioSource _sonido;

    /// <summary>
    /// Pending jump request. It is cleared only when FixedUpdate is allowed to act, so a tap made
    /// while paused or dead stays pending.
    /// </summary>
    private bool tocando;
    private bool grounded;
    private bool muerto;

    private bool animacionMuerto;
    private bool nivelCompletado;

    private bool pausado;

    private bool invencible;
    /// <summary>
    /// True while riding the star; it blocks jumps until the ride ends.
    /// </summary>
    private bool montadoEstrella;
    private bool modoAsistido;
    private SpriteRenderer caraSpr;
    private SpriteRenderer colaSpr;

    /// <summary>
    /// At death, set to the last child of "CheckPoints", in child order, that lies below the
    /// player. If it is null, death reloads the scene.
    /// </summary>
    private GameObject checkPointRevivir;

    private Vector2 direccion;

    /// <summary>
    /// Set one second after a star pickup. It ends the star ride and the repeating star sound.
    /// </summary>
    private bool tiempoInvencibleSuperado;

    void Awake()
    {
        rb2d = transform.GetComponent<Rigidbody2D>();
        spr = transform.GetComponent<SpriteRenderer>();
        caraSpr = transform.GetChild(0).GetComponent<SpriteRenderer>();
        colaSpr = transform.GetChild(1).GetComponent<SpriteRenderer>();
        _sonido = transform.GetComponent<AudioSource>();
    }

    private float maxSpeed = 7.5f;
    /// <summary>
    /// Upward impulse for each jump. The gravity value is put back whenever the gravity scale is
    /// found at zero.
    /// </summary>
    private float force = 450;
    private float gravedad = 3f;

    void Start()
    {
        if (tamañoChar == 1)
        {
            maxSpeed = maxSpeed / 1.5f;
        }
        else if (tamañoChar == 2)
        {
            maxSpeed = maxSpeed / 2f;
        }


        if (FindObjectOfType(typeof(TouchController)) as TouchController)
        {
            (FindObjectOfType(typeof(TouchController)) as TouchController).AsignarPlayer(this);
        }

        if (FindObjectOfType(typeof(DataManager)) as DataManager)
        {
            // Assisted mode is read from DataManager at start. AsignaModoAsistido also writes the
            // value back there.
            AsignaModoAsistido((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelveModoAsistido());
        }

	}

    void FixedUpdate()
    {
        if (!muerto && !nivelCompletado && !pausado && !montadoEstrella && tocando)
        {
            // An alpha below 1 means the grounded swap is active, so the first jump after landing
            // restores the body visuals and hides "PlayerGround". Children 2 and 3 are left as
            // they are.
            if (spr.color.a < 1)
            {
                spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 1);
                for (int a = 0; a < transform.childCount; a++)
                {
                    if (a != 2 && a != 3)
                        transform.GetChild(a).gameObject.SetActive(true);
                }
                SpriteRenderer spg = GameObject.Find("PlayerGround").GetComponent<SpriteRenderer>();
                if (spg.color.a > 0)
                {
                    spg.color = new Color(spg.color.r, spg.color.g, spg.color.b, 0);
                }
                grounded = false;
            }


            if (particulasAsistido)
            {
                particulasAsistido.gameObject.SetActive(modoAsistido);
            }

            // A zero gravity scale is replaced with 3 on the first allowed jump.
            if (rb2d.gravityScale == 0)
            {
                rb2d.gravityScale = gravedad;
            }

            // When invincible, a jump fires only while vertical speed is below 8, so taps during a
            // strong rise are used up without a jump. Velocity is zeroed before the push, so every
            // jump starts from the same speed.
            if (!invencible || (invencible && rb2d.velocity.y < 8))
            {
                rb2d.velocity = new Vector2(0, 0);
                rb2d.AddForce(Vector3.up * force);
                if (_sonido)
                {
                    _sonido.clip = clipSalto3;
                    int personaje = 0;
                    if (FindObjectOfType(typeof(DataManager)) as DataManager)
                    {
                        personaje = (FindObjectOfType(typeof(DataManager)) as DataManager).DevuelvePersonaje();
                    }

                    // Character 1, 5, 6 or 8 uses clipSalto1, and 4, 7 or 9 uses clipSalto2. Any
                    // other value, including 0 when there is no DataManager, keeps clipSalto3.
                    if (personaje == 1 || personaje == 5 || personaje == 6 || personaje == 8)
                    {
                        _sonido.clip = clipSalto1;
                    }
                    else if (personaje == 4 || personaje == 7 || personaje == 9)
                    {
                        _sonido.clip = clipSalto2;
                    }
                    _sonido.volume = 0.3f;
                    // Pitch varies at random between 0.95 and 1.05 on each jump.
                    float rand = UnityEngine.Random.Range(0.95f, 1.05f);
                    _sonido.pitch = rand;
                    _sonido.Play();
                    
                }
            }

            tocando = false;

        }


    }

    public void AsignaGrounded()
    {
        // Swaps to the grounded look: the body and its children (except children 2 and 3) are
        // hidden, "PlayerGround" is shown and its "CaeSuelo" trigger is fired. Assisted particles
        // are hidden, and the landing sound plays unless the game is paused.
        grounded = true;

        if (spr.color.a > 0)
        {
            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 0);
            for (int a = 0; a < transform.childCount; a++)
            {
                if (a != 2 && a != 3)
                    transform.GetChild(a).gameObject.SetActive(false);
            }
        }
        SpriteRenderer ps = GameObject.Find("PlayerGround").GetComponent<SpriteRenderer>();
        if (ps.color.a < 1)
        {
            ps.color = new Color(ps.color.r, ps.color.g, ps.color.b, 1);
        }
        GameObject.Find("PlayerGround").GetComponent<Animator>().SetTrigger("CaeSuelo");

        if (particulasAsistido)
        {
            particulasAsistido.gameObject.SetActive(false);
        }

        if (_sonido && !pausado)
        {
            _sonido.clip = clipGrounded;
            _sonido.volume = 0.3f;
            _sonido.Play();
        }
    }

    public bool DevuelveGrounded()
    {
        return grounded;
    }

    public void AsignaModoAsistido(bool valor)
    {
        modoAsistido = valor;
        // Assisted mode always brings invincibility, and turning it off clears invincibility as
        // well.
        invencible = valor;

        if (valor)
        {
            if (particulasAsistido)
            {
                particulasAsistido.gameObject.SetActive(true);
            }
            else
            {
                // The particles are spawned at the player's position with the player's scale, then
                // made a child of the player.
                particulasAsistido = Instantiate(partiAsistido, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
                particulasAsistido.transform.localScale = transform.localScale;
                particulasAsistido.transform.SetParent(this.gameObject.transform);
            }
        }
        if (FindObjectOfType(typeof(DataManager)) as DataManager)
        {
            (FindObjectOfType(typeof(DataManager)) as DataManager).AsignarModoAsistido(valor);
        }
    }

    public bool DevuelveModoAsistido()
    {
        return modoAsistido;
    }

    public bool DevuelveInvencible()
    {
        return invencible;
    }

    public void AsignaInvencible(bool valor)
    {
        invencible = valor;

        if (invencible)
        {
            // Records the star as used at GameControl.index minus one, but only when both managers
            // exist.
            if (FindObjectOfType(typeof(DataManager)) as DataManager && FindObjectOfType(typeof(GameControl)) as GameControl)
            {
                (FindObjectOfType(typeof(DataManager)) as DataManager).AsignaEstrellaUsada((int)(FindObjectOfType(typeof(GameControl)) as GameControl).index - 1);
            }

            (FindObjectOfType(typeof(CameraFollow)) as CameraFollow).smoothTime = 0.15f;
            // Hides child 1, the object colaSpr reads from, for the length of the ride.
            transform.GetChild(1).gameObject.SetActive(false);

            // Gravity and velocity are cleared, so only the 1000-unit impulse moves the player.
            // The player is then placed 0.64 above the star.
            rb2d.gravityScale = 0;
            rb2d.velocity = new Vector2(0, 0);
            montadoEstrella = true;
            GameObject estrella = GameObject.Find("Estrella").gameObject;
            estrella.transform.GetChild(1).gameObject.SetActive(false);
            estrella.transform.GetChild(2).gameObject.SetActive(true);
            estrella.transform.GetChild(3).gameObject.SetActive(true);

            transform.position = new Vector3(transform.position.x, estrella.transform.position.y + 0.64f, transform.position.z);
            rb2d.AddForce(Vector3.up * 1000);

            // Three coroutines run side by side. The first keeps the star 0.64 under the player,
            // the second ends the ride after one second, and the third repeats the star sound.
            StartCoroutine(MoverEstrella());
            StartCoroutine(CompruebaTiempoInvencible());
            StartCoroutine(CrearSonidoEstrella());
        } 
    }


    private IEnumerator MoverEstrella()
    {
        // Restarts itself every 0.01 seconds of real time instead of looping. Once the timer flag
        // is set, it restores camera smoothing to 0.25, restores gravity and the tail, destroys
        // the star and starts the blink.
        yield return new WaitForSecondsRealtime(0.01f);
        Transform transformEstrella = GameObject.Find("Estrella").transform;
        transformEstrella.position = new Vector3(transformEstrella.position.x, transform.position.y - 0.64f, transformEstrella.position.z);

        if (tiempoInvencibleSuperado)
        {
            (FindObjectOfType(typeof(CameraFollow)) as CameraFollow).smoothTime = 0.25f;

            rb2d.gravityScale = gravedad;
            transform.GetChild(1).gameObject.SetActive(true);
            Destroy(GameObject.Find("Estrella").gameObject);
            montadoEstrella = false;
            StartCoroutine(QuitarInvencible());
        }
        else
        {
            StartCoroutine(MoverEstrella());
        }
    }

    private IEnumerator CompruebaTiempoInvencible()
    {
        yield return new WaitForSecondsRealtime(1);
        tiempoInvencibleSuperado = true;
    }

    private IEnumerator QuitarInvencible()
    {
        // Twenty passes of 0.05 seconds alternate alpha between 0 on even passes and 1 on odd
        // passes, about one second of blinking. The sprites then end fully visible.
        for(int a = 0; a < 20; a++)
        {
            float opacidad = 1;
            if(a % 2 == 0)
            {
                opacidad = 0;
            }

            spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, opacidad);
            caraSpr.color = new Color(spr.color.r, spr.color.g, spr.color.b, opacidad);
            colaSpr.color = new Color(spr.color.r, spr.color.g, spr.color.b, opacidad);

            yield return new WaitForSecondsRealtime(0.05f);

        }
        spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 1);
        caraSpr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 1);
        colaSpr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 1);
        // Invincibility falls back to the assisted-mode value, so an assisted player stays
        // invincible.
        invencible = modoAsistido;
    }

    private IEnumerator CrearSonidoEstrella()
    {
        yield return new WaitForSecondsRealtime(0.07f);

        if (_sonido && !pausado)
        {
            _sonido.clip = clipEstrella;
            _sonido.volume = 0.5f;
            _sonido.Play();
        }

        // The star sound repeats every 0.07 seconds until the one-second flag is set, which is
        // about 14 plays.
        if (!tiempoInvencibleSuperado)
        {
            StartCoroutine(CrearSonidoEstrella());
        }
    }
    
    public void AsignaMuerto(bool valor)
    {
        muerto = valor;
        // muerto is stored on every call, but animacionMuerto makes the death sequence run only
        // once.
        if (muerto && !animacionMuerto)
        {
            animacionMuerto = true;

            if (FindObjectOfType(typeof(DataManager)) as DataManager)
            {
                (FindObjectOfType(typeof(DataManager)) as DataManager).AsignarMuerto(true);
            }
            // Asks RecorridoController to stop its run, and zeroes velocity, before the death
            // coroutine starts.
            if (FindObjectOfType(typeof(RecorridoController)) as RecorridoController)
            {
                (FindObjectOfType(typeof(RecorridoController)) as RecorridoController).PararRecorrido();
            }

            rb2d.velocity = new Vector2(0, 0);
            
            StartCoroutine(IniciarMorir());
        }
    }

    public bool DevuelveMuerto()
    {
        return muerto;
    }

    private IEnumerator IniciarMorir()
    {
        if (_sonido)
        {
            _sonido.clip = clipMuerte;
            _sonido.volume = 0.15f;
            _sonido.pitch = 1;
            _sonido.Play();
        }
        rb2d.velocity = new Vector2(rb2d.velocity.x, 0);

        if (FindObjectOfType(typeof(CameraFollow)) as CameraFollow)
        {
            (FindObjectOfType(typeof(CameraFollow)) as CameraFollow).AsignaCamaraBloqueada(true);
        }
        StartCoroutine(CamaraTemblar());

        // Hides the body, face and tail, then spawns both death particle systems at the player's
        // position and scale.
        spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 0);
        caraSpr.color = new Color(caraSpr.color.r, caraSpr.color.g, caraSpr.color.b, 0);
        colaSpr.color = new Color(caraSpr.color.r, caraSpr.color.g, caraSpr.color.b, 0);

        ParticleSystem partiM = Instantiate(partiMuerte, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        partiM.transform.localScale = transform.localScale;
        partiM.transform.SetParent(this.gameObject.transform);
        partiM.Play();

        ParticleSystem partiM2 = Instantiate(partiMuerte2, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        partiM2.transform.localScale = transform.localScale;
        partiM2.transform.SetParent(this.gameObject.transform);
        partiM2.Play();

        StartCoroutine(CompruebaContinuar());

        yield return null;
    }

    private IEnumerator CamaraTemblar()
    {
        // Zooms in by 0.3 in steps of 0.15 and then back out, snapping to the exact sizes after
        // each loop. Example: 5 goes to 4.85, then 4.7, then back to 5.
        float sizeCam = Camera.main.orthographicSize;
        float sizeCam2 = Camera.main.orthographicSize - 0.3f;

        while (Camera.main.orthographicSize > sizeCam2)
        {
            Camera.main.orthographicSize -= 0.15f;
            yield return new WaitForSecondsRealtime(0.01f);
        }
        Camera.main.orthographicSize = sizeCam2;

        while (Camera.main.orthographicSize < sizeCam)
        {
            Camera.main.orthographicSize += 0.15f;
            yield return new WaitForSecondsRealtime(0.01f);
        }
        Camera.main.orthographicSize = sizeCam;
        yield return null;
    }

    private IEnumerator CompruebaContinuar()
    {
        if (GameObject.Find("CheckPoints"))
        {
            GameObject checkPoints = GameObject.Find("CheckPoints").gameObject;
            for(int a = 0; a < checkPoints.transform.childCount; a++)
            {
                if(transform.position.y > checkPoints.transform.GetChild(a).position.y)
                {
                    checkPointRevivir = checkPoints.transform.GetChild(a).gameObject;
                }
            }    
        }
        // The 1.5-second wait uses real time, so it still runs if time scale is zero.
        yield return new WaitForSecondsRealtime(1.5f);

        if(checkPointRevivir != null)
        {
            if (FindObjectOfType(typeof(DataManager)) as DataManager)
            {
                // Type 0 shows child 0 of "CanvasContinuar" when an AdsScript reports a rewarded
                // video loaded, and child 1 otherwise. A type above 0 shows child 1. Child 2 is
                // shown in every case where DataManager exists.
                if ((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelveTipoCanvasRevivir() == 0)
                {
                    if ((FindObjectOfType(typeof(AdsScript)) as AdsScript))
                    {
                        if ((FindObjectOfType(typeof(AdsScript)) as AdsScript).RewardedVideoCargado())
                        {
                            GameObject.Find("CanvasContinuar").transform.GetChild(0).gameObject.SetActive(true);
                        }
                        else
                        {
                            GameObject.Find("CanvasContinuar").transform.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        GameObject.Find("CanvasContinuar").transform.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else if ((FindObjectOfType(typeof(DataManager)) as DataManager).DevuelveTipoCanvasRevivir() > 0)
                {
                    GameObject.Find("CanvasContinuar").transform.GetChild(1).gameObject.SetActive(true);
                }

                GameObject.Find("CanvasContinuar").transform.GetChild(2).gameObject.SetActive(true);
            }

        }
        else
        {
            // With no checkpoint below the player, the current scene is reloaded.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }

    public GameObject DevuelveCheckPointRevivir()
    {
        return checkPointRevivir;
    }

    public void AsignarPausa(bool valor)
    {
        pausado = valor;
    }

    public bool DevuelvePausado()
    {
        return pausado;
    }

    public void AsignarNivelCompletado(bool valor)
    {
        // Freezes the body and hides its sprites. It then tells RecorridoController, spawns the
        // completion particles, turns on child 3 of "Tuberia" and plays the pipe sound.
        nivelCompletado = true;
        rb2d.velocity = new Vector2(0, 0);
        rb2d.gravityScale = 0;
        spr.color = new Color(spr.color.r, spr.color.g, spr.color.b, 0);
        caraSpr.color = new Color(caraSpr.color.r, caraSpr.color.g, caraSpr.color.b, 0);
        colaSpr.color = new Color(caraSpr.color.r, caraSpr.color.g, caraSpr.color.b, 0);

        if (FindObjectOfType(typeof(RecorridoController)) as RecorridoController)
        {
            (FindObjectOfType(typeof(RecorridoController)) as RecorridoController).AsignarCompletado();
        }


        ParticleSystem partiM = Instantiate(partiCompetado, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
        partiM.transform.localScale = transform.localScale;
        partiM.transform.SetParent(this.gameObject.transform);
        partiM.Play();

		GameObject.Find("Tuberia").transform.GetChild(3).gameObject.SetActive(true);
        
		if (_sonido)
        {
            _sonido.clip = clipTuberia;
            _sonido.volume = 0.3f;
            _sonido.Play();
        }
	}

    private IEnumerator CargarSiguienteNivel()
    {
        // After 0.5 seconds of real time, asks GameControl to move to the next level.
        yield return new WaitForSecondsRealtime(0.5f);
        (FindObjectOfType(typeof(GameControl)) as GameControl).SiguienteNivel();
    }

    public bool DevuelveNivelCompletado()
    {
        return nivelCompletado;
    }

    public void AsignarTocando()
    {
        // Only raises the request; the jump itself happens in the next FixedUpdate that passes its
        // checks.
        tocando = true;
    }

    public void QuitarTocando()
    {
        // Cancels any pending jump request.
        tocando = false;
    }

    public bool DevuelveTocando()
    {
        return tocando;
    }


}
