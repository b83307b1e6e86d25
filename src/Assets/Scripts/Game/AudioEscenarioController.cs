/*
 * Starts this stage's music on its own AudioSource only when it is not already playing. It can
 * also stop any other instance's source that is still playing, such as music carried over from
 * another stage.
 */
using UnityEngine;

//Musica del nivel
public class AudioEscenarioController : MonoBehaviour
{
    public void IniciarMusicaJuego()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }

    //Para la musica que siga sonando de otro escenario
    public void CompruebaPararMusicaAnterior()
    {
        AudioEscenarioController[] audios = (AudioEscenarioController[])FindObjectsOfType(typeof(AudioEscenarioController));
        foreach (AudioEscenarioController item in audios)
        {
            // Skipping itself lets the current stage call this before or after starting its own
            // music without stopping it.
            if (item != this && item.GetComponent<AudioSource>().isPlaying)
            {
                item.GetComponent<AudioSource>().Stop();
            }
        }
    }
}
