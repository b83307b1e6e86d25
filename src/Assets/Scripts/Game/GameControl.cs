/*
 * Runs a level's lifecycle. On load it either plays the normal opening or, when the DataManager
 * flags a revive, moves the player, hides HUD canvases and skips the loading panel. The opening
 * coroutine picks a transition from tipoTransicionFinal and, unless introEscena is set, starts
 * IniciarNivel. After a real-time delay, IniciarNivel starts the music, resumes the player and
 * starts the level timer. Scene changes go through FadingNextLevel, which plays the closing
 * transition chosen by the same field and loads levelName when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    // INDEX DEL NIVEL
    public float index;
    // OTROS
    public string levelName;
    public string siguienteLevel;
    /// <summary>
    /// Selects both the opening and closing transitions: 0 uses the basic pair and 1 the other
    /// pair. With any other value, no closing transition plays and no scene loads.
    /// </summary>
    public int tipoTransicionFinal;
    public GameObject transitionBasicaInicio;
    public GameObject transitionBasicaFinal;
    public GameObject transitionInicio;
    public GameObject transitionFinal;
    /// <summary>
    /// When true, the opening transition does not start IniciarNivel, and RenaudarNivel must be
    /// called to start the level.
    /// </summary>
    private bool introEscena;

    /// <summary>
    /// Cleared on the revive path, after which IniciarTransicionInicio skips the loading-panel swap
    /// and treats the load as a death restart.
    /// </summary>
    private bool mostrarCanvasCargandoLevel = true;

    #region Start, Pause, Resume

    private void Start()
    {
        if (FindObjectOfType<AudioEscenarioController>())
        {
            FindObjectOfType<AudioEscenarioController>().CompruebaPararMusicaAnterior();
        }

        // The player is paused here, and IniciarNivel later calls RenaudarPlayer only when the
        // player's gravityScale is 0.
        CheckPause._instance.GetComponent<CheckPause>().PausarPlayer();

        if (FindObjectOfType<DataManager>())
        {
            if (FindObjectOfType<DataManager>().DevuelveRevivir())
            {
                float alturaRevivir = FindObjectOfType<DataManager>().DevuelveAlturaRevivir();

                if (FindObjectOfType<PlayerController>())
                {
                    Transform transformPlayer = FindObjectOfType<PlayerController>().gameObject.transform;

                    // Only the height changes: with alturaRevivir 10 the player keeps its x and z
                    // and moves to y 10, and the camera below goes to y 12.
                    transformPlayer.position = new Vector3(transformPlayer.position.x, alturaRevivir, transformPlayer.position.z);
                    SpriteRenderer ground = GameObject.Find("PlayerGround").GetComponent<SpriteRenderer>();

                    if (ground.color.a > 0)
                    {
                        ground.color = new Color(ground.color.r, ground.color.g, ground.color.b, 0);
                    }

                    Camera.main.transform.position = new Vector3(Camera.main.transform.position.x, transformPlayer.position.y + 2, Camera.main.transform.position.z);

                    // Clearing the revive flag and bumping the revive canvas type happen only when
                    // a PlayerController was found.
                    FindObjectOfType<DataManager>().QuitarRevivir();
                    FindObjectOfType<DataManager>().SumarTipoCanvasRevivir();
                    // Gravity 0 is the condition IniciarNivel checks before resuming the player.
                    FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
                }

                if (GameObject.Find("CanvasCargandoLevel"))
                {
                    GameObject.Find("CanvasCargandoLevel").transform.GetChild(0).gameObject.SetActive(false);
                }

                // Every child of the main menu canvas is hidden, while the coin, assisted-mode and
                // lives canvases only lose their first child. These four are looked up without a
                // presence check, so they must exist in the scene when reviving.
                GameObject canvasMenuPausa = GameObject.Find("CanvasMenuPrincipal").gameObject;

                for (int j = 0; j < canvasMenuPausa.transform.childCount; j++)
                {
                    canvasMenuPausa.transform.GetChild(j).gameObject.SetActive(false);
                }

                GameObject canvasMoneda = GameObject.Find("CanvasMonedas").gameObject;
                canvasMoneda.transform.GetChild(0).gameObject.SetActive(false);

                GameObject canvasModoAsistido = GameObject.Find("CanvasModoAsistido").gameObject;
                canvasModoAsistido.transform.GetChild(0).gameObject.SetActive(false);

                GameObject canvasVidas = GameObject.Find("CanvasVidas").gameObject;
                canvasVidas.transform.GetChild(0).gameObject.SetActive(false);

                if (GameObject.Find("CanvasMostrarLevel"))
                {
                    GameObject.Find("CanvasMostrarLevel").transform.GetChild(0).gameObject.SetActive(false);
                }

                mostrarCanvasCargandoLevel = false;

            }else if (!FindObjectOfType<DataManager>().DevuelveRevivir())
            {
                // On a normal load the revive canvas type is reset to 0.
                FindObjectOfType<DataManager>().AsignarTipoCanvasRevivir(0);
            }
        }


        StartCoroutine(IniciarTransicionInicio());
    }

    IEnumerator IniciarTransicionInicio()
    {
        if (mostrarCanvasCargandoLevel)
        {
            // A short unscaled delay comes before the loading panel is swapped for the level-name
            // panel.
            yield return new WaitForSecondsRealtime(0.25f);

            if (GameObject.Find("CanvasCargandoLevel"))
            {
                GameObject.Find("CanvasCargandoLevel").transform.GetChild(0).gameObject.SetActive(false);
            }

            if (GameObject.Find("CanvasMostrarLevel"))
            {
                GameObject.Find("CanvasMostrarLevel").transform.GetChild(0).gameObject.SetActive(true);
            }
        }

        bool muerto = false;

        if (!mostrarCanvasCargandoLevel)
        {
            muerto = true;
        }

        // A revive always uses the basic opening whatever tipoTransicionFinal says, and it also
        // resets the DataManager's dead flag.
        if (tipoTransicionFinal == 0 || muerto)
        {
            transitionBasicaInicio.transform.GetChild(0).gameObject.SetActive(true);

            if (muerto && FindObjectOfType<DataManager>())
            {
                FindObjectOfType<DataManager>().AsignarMuerto(false);
            }

            if (!introEscena)
            {
                // The basic opening waits 0.5 s of real time before the level starts, and the
                // other opening waits 0.75 s.
                StartCoroutine(IniciarNivel(0.5f));
            }

        }else if(tipoTransicionFinal == 1)
        {
            transitionInicio.transform.GetChild(0).gameObject.SetActive(true);

            if (!introEscena)
            {
                StartCoroutine(IniciarNivel(0.75f));
            }
        }

        yield return null;
    }

    IEnumerator IniciarNivel(float valor)
    {
        if (FindObjectOfType<AudioEscenarioController>())
        {
            FindObjectOfType<AudioEscenarioController>().IniciarMusicaJuego();
        }

        // WaitForSecondsRealtime ignores Time.timeScale, so this delay runs even when the game is
        // time-scaled.
        yield return new WaitForSecondsRealtime(valor);

        if (FindObjectOfType<PlayerController>())
        {
            if (FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody2D>().gravityScale == 0)
            {
                CheckPause._instance.GetComponent<CheckPause>().RenaudarPlayer();
            }
        }

        if (FindObjectOfType<TiempoLevelController>())
        {
            FindObjectOfType<TiempoLevelController>().IniciarTiempo();
        }
    }

    /// <summary>
    /// Starts the level by hand when introEscena has suppressed the automatic start.
    /// </summary>
    public void RenaudarNivel(float valor)
    {
        StartCoroutine(IniciarNivel(valor));
    }

    public void AsignarIntroEscena(bool valor)
    {
        introEscena = valor;
    }

    public void AsignarTipoTransicionFinal(int valor)
    {
        tipoTransicionFinal = valor;
    }

    public void CargarGameOver()
    {
        levelName = "GameOver";
        StartCoroutine(FadingNextLevel());
    }

    public void CargarNivel(string level)
    {
        levelName = level;
        StartCoroutine(FadingNextLevel());
    }

    /// <summary>
    /// Reloads whatever levelName currently holds.
    /// </summary>
    public void ReiniciarNivel()
    {
        StartCoroutine(FadingNextLevel());
    }

    public void SiguienteNivel()
    {
        // levelName is assigned after the coroutine starts, but FadingNextLevel yields before
        // calling LoadScene, so the new name is the one loaded.
        StartCoroutine(FadingNextLevel());
        levelName = siguienteLevel;
    }

    #endregion

    IEnumerator FadingNextLevel()
    {
        if (tipoTransicionFinal == 0)
        {
            transitionBasicaFinal.transform.GetChild(0).gameObject.SetActive(true);
            // Loading waits until the fade image's alpha is exactly 1.
            yield return new WaitUntil(() => transitionBasicaFinal.transform.GetChild(0).GetComponent<Image>().color.a == 1);

            SceneManager.LoadScene(levelName);
        } else if (tipoTransicionFinal == 1)
        {

            transitionFinal.transform.GetChild(0).gameObject.SetActive(true);
            // Progress is read from the first child's x scale: the second child appears once that
            // scale shrinks to 1.5, and the scene loads 0.5 s after it reaches exactly 1.
            yield return new WaitUntil(() => transitionFinal.transform.GetChild(0).GetComponent<RectTransform>().localScale.x <= 1.5f);
            transitionFinal.transform.GetChild(1).gameObject.SetActive(true);
            yield return new WaitUntil(() => transitionFinal.transform.GetChild(0).GetComponent<RectTransform>().localScale.x == 1);
            yield return new WaitForSecondsRealtime(0.5f);

            SceneManager.LoadScene(levelName);
        }
    }
}
