/*
 * Drives the level-complete screen. Start fills its text labels by child index, including the day
 * number from GameControl and the attempt count from DataManager. Iniciar then starts a timed
 * reveal chain (IniciarFondo, then QuitarFondoSuperior, then IniciarMonedas), saves the next level
 * in DataManager and checks whether a character unlocks. All timing uses real-time waits, and
 * every step relies on the fixed order of this object's children.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelCompleteController : MonoBehaviour {
    
    /// <summary>
    /// Coin prefab; it must have a RectTransform and a MoverMonedaController.
    /// </summary>
    public GameObject _moneda;

    public AudioClip clipMonedas;

    private AudioSource _sonido;

    /// <summary>
    /// Cached in Start from the last child, before any coins are added as later children, so it
    /// still points at the overlay image after IniciarMonedas runs.
    /// </summary>
    private Image fondoNegroSuperior;

    // Use this for initialization
    void Start()
    {
        _sonido = GetComponent<AudioSource>();

        fondoNegroSuperior = transform.GetChild(transform.childCount-1).GetComponent<Image>();
        transform.GetChild(1).GetChild(0).GetComponent<Text>().text = LocalizationGame.textoLevelComplete1;
        transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LocalizationGame.textoLevelComplete2;
        transform.GetChild(3).GetChild(0).GetChild(0).GetComponent<Text>().text = LocalizationGame.palabraRewards;

        if (FindObjectOfType(typeof(GameControl)))
        {
            // The day label shows the GameControl index and the attempts label shows the
            // DataManager count; each is filled only if that object exists.
            transform.GetChild(2).GetChild(0).GetComponent<Text>().text = LocalizationGame.textoHudDia + " " + ((GameControl)FindObjectOfType(typeof(GameControl))).index;
        }

        if (FindObjectOfType(typeof(DataManager)))
        {
            transform.GetChild(2).GetChild(1).GetComponent<Text>().text = LocalizationGame.palabraIntentos + ": "
                + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveIntentos();
        }


    }


    public void Iniciar()
    {
        if (Camera.main.GetComponent<UB.D2FogsNoiseTexPE>())
        {
            Camera.main.GetComponent<UB.D2FogsNoiseTexPE>().enabled = false;
        }

        StartCoroutine(IniciarFondo());

        if (FindObjectOfType(typeof(DataManager)) && (FindObjectOfType(typeof(GameControl))))
        {
            string siguienteLevel = ((GameControl)FindObjectOfType(typeof(GameControl))).siguienteLevel;
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarLevel(siguienteLevel);

            // The unlock check uses the number after the current index: for index 9 it checks 10,
            // which unlocks character 2.
            CompruebaCharDesbloqueado((int)((GameControl)FindObjectOfType(typeof(GameControl))).index + 1);
        }
    }


    /// <summary>
    /// Child 0 appears at once; after 0.3 s the last child, child 7 and child 1 appear, then the
    /// fade chain begins.
    /// </summary>
    IEnumerator IniciarFondo()
    {
        transform.GetChild(0).gameObject.SetActive(true); 

        yield return new WaitForSecondsRealtime(0.3f);

        transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);

        transform.GetChild(7).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);

        StartCoroutine(QuitarFondoSuperior());
    }


    IEnumerator QuitarFondoSuperior()
    {
        yield return new WaitForSecondsRealtime(0.1f);

        // Alpha falls by 0.075 per 0.01 s step: from 1 it takes 14 steps to end the loop, since 13
        // steps still leave about 0.025.
        while (fondoNegroSuperior.color.a > 0)
        {
            fondoNegroSuperior.color = new Color(fondoNegroSuperior.color.r, fondoNegroSuperior.color.g, fondoNegroSuperior.color.b, fondoNegroSuperior.color.a - 0.075f);
            yield return new WaitForSecondsRealtime(0.01f);
        }

        yield return new WaitForSecondsRealtime(0.25f);

        // After the fade, child 2 appears, child 3 follows 0.75 s later, coins come after another
        // 0.75 s, and children 4 and 5 appear 1.15 s after that.
        transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSecondsRealtime(0.75f);
        transform.GetChild(3).gameObject.SetActive(true);

        yield return new WaitForSecondsRealtime(0.75f);

        // Coins are spawned only when a DataManager exists and assisted mode is off; the later
        // children appear either way.
        if (FindObjectOfType(typeof(DataManager)) && !((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveModoAsistido())
        {
            StartCoroutine(IniciarMonedas());
        }

        yield return new WaitForSecondsRealtime(1.15f);

        transform.GetChild(4).gameObject.SetActive(true);
        transform.GetChild(5).gameObject.SetActive(true);

    }


    IEnumerator IniciarMonedas()
    {
        if (_sonido)
        {
            _sonido.clip = clipMonedas;
            _sonido.volume = 0.3f;
            _sonido.Play();
        }


        // Five coins are spawned 0.05 s apart, each at a random anchored x in [-130, 0] and y in
        // [-100, -70]; SetParent with false keeps their position local to this object.
        for (int i = 0; i < 5; i++)
        {
            GameObject moneda = Instantiate(_moneda, new Vector3(0, 0, 0), Quaternion.identity);
            moneda.transform.SetParent(transform, false);
            moneda.GetComponent<RectTransform>().anchoredPosition = new Vector3(Random.Range(-130f, 0f), 
                Random.Range(-100f, -70f), 0);

            StartCoroutine(IniciarScale(moneda));

            yield return new WaitForSecondsRealtime(0.05f);
        }
    }


    IEnumerator IniciarScale(GameObject moneda)
    {
        // Grows both axes by 0.075 per step until x reaches 0.8; from a prefab scale of 0 that
        // takes 11 steps, ending at 0.825, and then the coin starts moving.
        while(moneda.GetComponent<RectTransform>().localScale.x < 0.8f)
        {
            moneda.GetComponent<RectTransform>().localScale = new Vector3(moneda.GetComponent<RectTransform>().localScale.x + 0.075f,
                moneda.GetComponent<RectTransform>().localScale.y + 0.075f,
                moneda.GetComponent<RectTransform>().localScale.z);

            yield return new WaitForSecondsRealtime(0.01f);
        }

        moneda.GetComponent<MoverMonedaController>().IniciarMoverMoneda();
    }


    /// <summary>
    /// Numbers 5, 10, 14, 18, 20, 23, 25, 30 and 35 map in order to characters 1 to 9. A character
    /// is unlocked and the notification flag is set only when its stored value is 0; any other
    /// number does nothing.
    /// </summary>
    void CompruebaCharDesbloqueado(int numeroLevel)
    {
        DataManager dataManager = (DataManager)FindObjectOfType(typeof(DataManager));

        if (dataManager)
        {
            if (numeroLevel == 5 || numeroLevel == 10 || numeroLevel == 14 || numeroLevel == 18 || numeroLevel == 20 || numeroLevel == 23 || numeroLevel == 25 || numeroLevel == 30 || numeroLevel == 35)
            {
                switch (numeroLevel)
                {
                    case 5:
                        if (dataManager.DevuelvePersonajeDesbloqueado(1) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(1);
                            CrearNotificacion();
                        }
                        break;

                    case 10:
                        if (dataManager.DevuelvePersonajeDesbloqueado(2) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(2);
                            CrearNotificacion();
                        }
                        break;

                    case 14:
                        if (dataManager.DevuelvePersonajeDesbloqueado(3) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(3);
                            CrearNotificacion();
                        }
                        break;

                    case 18:
                        if (dataManager.DevuelvePersonajeDesbloqueado(4) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(4);
                            CrearNotificacion();
                        }
                        break;

                    case 20:
                        if (dataManager.DevuelvePersonajeDesbloqueado(5) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(5);
                            CrearNotificacion();
                        }
                        break;

                    case 23:
                        if (dataManager.DevuelvePersonajeDesbloqueado(6) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(6);
                            CrearNotificacion();
                        }
                        break;

                    case 25:
                        if (dataManager.DevuelvePersonajeDesbloqueado(7) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(7);
                            CrearNotificacion();
                        }
                        break;

                    case 30:
                        if (dataManager.DevuelvePersonajeDesbloqueado(8) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(8);
                            CrearNotificacion();
                        }
                        break;

                    case 35:
                        if (dataManager.DevuelvePersonajeDesbloqueado(9) == 0)
                        {
                            dataManager.AsignarPersonajeDesbloqueado(9);
                            CrearNotificacion();
                        }
                        break;
                }
            }
        }
        
    }

    /// <summary>
    /// Sets the character-menu notification flag in DataManager, only when a DataManager exists.
    /// </summary>
    void CrearNotificacion()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarNotificacionMenuPersonaje(true);
        }
    }
}
