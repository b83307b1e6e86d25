/*
 * Shows a hint hand, the first child, once the tutorial text has finished and the player has
 * stayed on the ground for about a second. It hides the hand as soon as the player leaves the
 * ground. `FixedUpdate` writes the shared `grounded` flag, and the coroutines read it.
 */
using System.Collections;
using UnityEngine;

public class ManoTutorialPlayerGround : MonoBehaviour
{
    private PlayerController _player;
    private bool tutorialTextoTerminado;
    private bool grounded = true;

    // Start is called before the first frame update
    void Start()
    {
        if (FindObjectOfType(typeof(PlayerController)))
        {
            _player  = (PlayerController)FindObjectOfType(typeof(PlayerController));
        }
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        if (_player && tutorialTextoTerminado)
        {
            if (_player.DevuelveGrounded())
            {
                grounded = true;
                // A new coroutine starts on every physics step while grounded, so several overlap.
                // Any one of them that finishes its loop shows the hand.
                StartCoroutine(CompruebaTiempoMano());
            }
            else
            {
                grounded = false;

                if (transform.GetChild(0).gameObject.activeSelf)
                {
                    transform.GetChild(0).gameObject.SetActive(false);
                }
            }
        }
    }

    IEnumerator CompruebaTiempoMano()
    {
        bool mostrarMano = true;

        // 100 waits of 0.01 s of real time come to at least one second, and `timeScale` does not
        // affect them.
        for (int i = 0; i < 100; i++)
        {
            yield return new WaitForSecondsRealtime(.01f);

            // If any check finds the player airborne, this run gives up without showing the hand.
            if (!grounded)
            {
                mostrarMano = false;
                break;
            }
        }

        if (mostrarMano)
        {
            if (!transform.GetChild(0).gameObject.activeSelf)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Until this is set true, `FixedUpdate` neither shows nor hides the hand.
    /// </summary>
    public void AsignarTutorialTextoTerminado(bool valor)
    {
        tutorialTextoTerminado = valor;
    }
}
