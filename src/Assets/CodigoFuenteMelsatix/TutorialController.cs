/*
 * On start, the tutorial state in `DataManager` chooses the path. A first visit shows the first
 * two children after 1.5 s of real time and waits for `QuitarTutorial`. Otherwise `IniciarNivel`
 * runs after 0.25 s. Both paths set `TutorialTerminado` on the `PlayerGround` animator, remove the
 * level banner, resume the player through `CheckPause`, and enable the hand hint.
 */
using System.Collections;
using UnityEngine;

public class TutorialController : MonoBehaviour
{

    void Start()
    {
        // Without a `DataManager`, neither coroutine starts and the level is not resumed from
        // here.
        if (FindObjectOfType(typeof(DataManager)))
        {
            // Si el tutorial no se ha mostrado
            if (!((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveTutorialMostrado())
            {
                StartCoroutine(IniciarGloboTexto());
            }
            // Si el tutorial ya se ha mostrado
            else
            {
                StartCoroutine(IniciarNivel());
            }
        }
    }

    IEnumerator IniciarGloboTexto()
    {
        yield return new WaitForSecondsRealtime(1.5f);

        transform.GetChild(0).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.SetActive(true);
    }

    /// <summary>
    /// Stores the tutorial as shown, so later loads take the `IniciarNivel` path. Only child 0 is
    /// hidden here, and child 1 stays active.
    /// </summary>
    public void QuitarTutorial()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarTutorialMostrado(true);
        }

        transform.GetChild(0).gameObject.SetActive(false);
        // `GameObject.Find` matches only active objects, so `PlayerGround` must be active by that
        // name.
        GameObject.Find("PlayerGround").GetComponent<Animator>().SetBool("TutorialTerminado", true);

        if (FindObjectOfType(typeof(MostrarLevelController)))
        {
            ((MostrarLevelController)FindObjectOfType(typeof(MostrarLevelController))).IniciarQuitarMostrarLevel();
        }
        // Relies on the static `CheckPause._instance` already existing.
        CheckPause._instance.GetComponent<CheckPause>().RenaudarPlayer();

        if (FindObjectOfType(typeof(ManoTutorialPlayerGround)))
        {
            ((ManoTutorialPlayerGround)FindObjectOfType(typeof(ManoTutorialPlayerGround))).AsignarTutorialTextoTerminado(true);
        }
    }

    IEnumerator IniciarNivel()
    {
        yield return new WaitForSecondsRealtime(.25f);

        // The canvas must still be active at this point, or `Find` returns null.
        GameObject canvasMostrarLe = GameObject.Find("CanvasMostrarLevel").gameObject;
        canvasMostrarLe.SetActive(false);

        GameObject.Find("PlayerGround").GetComponent<Animator>().SetBool("TutorialTerminado", true);

        if (FindObjectOfType(typeof(MostrarLevelController)))
        {
            ((MostrarLevelController)FindObjectOfType(typeof(MostrarLevelController))).IniciarQuitarMostrarLevel();
        }
        CheckPause._instance.GetComponent<CheckPause>().RenaudarPlayer();

        if (FindObjectOfType(typeof(ManoTutorialPlayerGround)))
        {
            ((ManoTutorialPlayerGround)FindObjectOfType(typeof(ManoTutorialPlayerGround))).AsignarTutorialTextoTerminado(true);
        }
    }
}
