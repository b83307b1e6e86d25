/*
 * Shows a series of tutorial phrases with a typewriter effect. Start waits half a second of real
 * time, then MostrarTexto reveals fullText one character every delay seconds and plays a sound
 * with a random pitch on characters that are not spaces. Tocando works in steps: while a phrase is
 * typing it shows the whole phrase, once it is shown it moves to the next phrase, and after the
 * eighth phrase it ends the tutorial through TutorialController. When a phrase is fully shown,
 * CompruebaTiempoMano waits about a second and then shows a hand hint, unless a new phrase has
 * started.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TextoTutorialController : MonoBehaviour
{
    /// <summary>
    /// True once the current phrase is fully visible, either typed to the end or forced by Tocando;
    /// MostrarTexto stops writing and CompruebaTiempoMano drops the hand while it is false.
    /// </summary>
    private bool textoMostrado;
    /// <summary>
    /// Set after the last phrase so that later Tocando calls do nothing.
    /// </summary>
    private bool textoTerminado;

    private Text uiTexto;
    /// <summary>
    /// The initializer reads phrase 1, which matches contadorFrase starting at 1.
    /// </summary>
    private string fullText = LocalizationGame.tutorialFrase1;
    private string currentText = string.Empty;
    /// <summary>
    /// Seconds per character, so a 40-character phrase takes about 2 seconds.
    /// </summary>
    private float delay = 0.05f;
    private int contadorFrase = 1;

    private GameObject manoTutorial;
    private AudioSource _sonidoTexto;

    // Start is called before the first frame update
    void Start()
    {
        uiTexto = GetComponent<Text>();
        _sonidoTexto = GetComponent<AudioSource>();
        manoTutorial = GameObject.Find("ManoTutorialTexto").gameObject;
        StartCoroutine(IniciarTexto());
    }

    IEnumerator IniciarTexto()
    {
        yield return new WaitForSecondsRealtime(.5f);

        StartCoroutine(MostrarTexto());
    }

    IEnumerator MostrarTexto()
    {
        // Ponemos el texto opaco
        uiTexto.color = new Color(uiTexto.color.r, uiTexto.color.g, uiTexto.color.b, 1);

        // Runs up to Length inclusive so that the last pass shows the full string; the pass with i
        // = 0 shows empty text.
        for (int i = 0; i <= fullText.Length; i++)
        {
            if (!textoMostrado)
            {
                currentText = fullText.Substring(0, i);
                uiTexto.text = currentText;

                // Sounds only for the character about to appear, skipping whitespace and the final
                // pass where i equals Length.
                if (i < fullText.Length && !char.IsWhiteSpace(fullText[i]))
                {
                    // Creo el sonido sólo si el sonido no está reproduciendose
                    if (_sonidoTexto && !_sonidoTexto.isPlaying)
                    {
                        _sonidoTexto.volume = .3f;
                        float pitch = UnityEngine.Random.Range(.9f, 1.1f);
                        _sonidoTexto.pitch = pitch;
                        _sonidoTexto.Play();
                    }
                }

                // Real-time waits keep the typing going even when Time.timeScale is 0.
                yield return new WaitForSecondsRealtime(delay);
            }
        }

        // El texto terminó de mostrarse
        textoMostrado = true;
        StartCoroutine(CompruebaTiempoMano());
    }

    public void Tocando()
    {
        if (!textoTerminado)
        {
            if (!textoMostrado)
            {
                textoMostrado = true;
                uiTexto.text = fullText;
                StartCoroutine(CompruebaTiempoMano());
            }
            else
            {
                // Values 2 to 8 select phrases 2 to 8, and reaching 9 ends the tutorial.
                contadorFrase++;

                if (contadorFrase < 9)
                {
                    if (contadorFrase == 2)
                    {
                        fullText = LocalizationGame.tutorialFrase2;
                    }
                    else if (contadorFrase == 3)
                    {
                        fullText = LocalizationGame.tutorialFrase3;
                    }
                    else if (contadorFrase == 4)
                    {
                        fullText = LocalizationGame.tutorialFrase4;
                    }
                    else if (contadorFrase == 5)
                    {
                        fullText = LocalizationGame.tutorialFrase5;
                    }
                    else if (contadorFrase == 6)
                    {
                        fullText = LocalizationGame.tutorialFrase6;
                    }
                    else if (contadorFrase == 7)
                    {
                        fullText = LocalizationGame.tutorialFrase7;
                    }
                    else if (contadorFrase == 8)
                    {
                        fullText = LocalizationGame.tutorialFrase8;
                    }

                    // Desactivo la mano para volver a mostrarla en otra frase
                    if (manoTutorial.transform.GetChild(0).gameObject.activeSelf)
                    {
                        manoTutorial.transform.GetChild(0).gameObject.SetActive(false);
                    }

                    textoMostrado = false;
                    // Stops the running typewriter and hand timer, so that two coroutines never
                    // write the same Text while the new phrase starts.
                    StopAllCoroutines();
                    StartCoroutine(MostrarTexto());
                }
                else
                {
                    textoTerminado = true;

                    // Desactivo la mano para volver a mostrarla en otra frase
                    if (manoTutorial.transform.GetChild(0).gameObject.activeSelf)
                    {
                        manoTutorial.transform.GetChild(0).gameObject.SetActive(false);
                    }

                    // The tutorial is closed only if a TutorialController exists in the scene.
                    if (FindObjectOfType(typeof(TutorialController)))
                    {
                        ((TutorialController)FindObjectOfType(typeof(TutorialController))).QuitarTutorial();
                    }
                }
            }
        }
    }

    // Esperamos para comprobar si el texto se ha mostrado completamente y mostrar una manita
    IEnumerator CompruebaTiempoMano()
    {
        bool mostrarMano = true;

        // 100 checks of 0.01 s make about one second of real time; a new phrase starting, which
        // sets textoMostrado to false, cancels the hand.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSecondsRealtime(.01f);

            if (!textoMostrado)
            {
                mostrarMano = false;
                break;
            }
        }


        if (mostrarMano)
        {
            if (!manoTutorial.transform.GetChild(0).gameObject.activeSelf)
            {
                manoTutorial.transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }
}
