/*
 * Shows the lives count that `DataManager` reports in this object's `Text`, both on start and
 * whenever `ActualizaVidas` is called. It also plays one of two clips through the attached
 * `AudioSource`.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActualizarVidas : MonoBehaviour
{
    public AudioClip clip1;
    public AudioClip clip2;

    private void Start()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            transform.GetComponent<Text>().text = string.Empty + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveVidas();
        }
    }

    public void ActualizaVidas()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            transform.GetComponent<Text>().text = string.Empty + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveVidas();
        }
    }

    /// <summary>
    /// `tipo` 1 plays `clip1` at volume 0.05 and 2 plays `clip2` at 0.1. Any other value replays
    /// whatever clip and volume are already set. Without an `AudioSource`, nothing happens.
    /// </summary>
    public void EjecutarSonido(int tipo)
    {
        if (GetComponent<AudioSource>())
        {
            if (tipo == 1)
            {
                GetComponent<AudioSource>().volume = .05f;
                GetComponent<AudioSource>().clip = clip1;
            }
            else if (tipo == 2)
            {
                GetComponent<AudioSource>().volume = .1f;
                GetComponent<AudioSource>().clip = clip2;
            }
            GetComponent<AudioSource>().Play();
        }
    }
}
