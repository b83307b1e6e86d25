/*
 * Cycles a shine animation across the child objects, one child at a time. A coroutine sets the
 * Brillar flag on the child at contador, waits delay seconds of real time, moves to the next child
 * and starts itself again. FixedUpdate clears the flag once a child's animation has played
 * through. Every child needs an Animator, and also an Image for the hide step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EstrellaCorazonesController : MonoBehaviour
{
    public float delay;
    private int contador;

    private void Start()
    {

    }

    public void IniciarEstrellas()
    {
        // Stopping first keeps a repeat call from running two cycles side by side.
        StopAllCoroutines();
        StartCoroutine(IniciarAnimacionesEstrellas());
    }

    private void FixedUpdate()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // Quito al animacion de brillar
            if (transform.GetChild(i).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
            {
                transform.GetChild(i).GetComponent<Animator>().SetBool("Brillar", false);
            }
        }
    }

    IEnumerator IniciarAnimacionesEstrellas()
    {
        // Brillar
        transform.GetChild(contador).GetComponent<Animator>().SetBool("Brillar", true);

        // A real-time wait keeps the cycle moving even when Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(delay);

        // Incremento contador
        contador++;

        // Reseto contador
        if (contador >= transform.childCount)
        {
            contador = 0;
        }

        // Each pass starts a new coroutine instead of looping, so only StopAllCoroutines ends the
        // chain; with 3 children contador runs 0, 1, 2, 0, 1 and so on.
        StartCoroutine(IniciarAnimacionesEstrellas());
    }

    public void QuitarAnimacionesEstrellas()
    {
        StopAllCoroutines();
        for (int i = 0; i < transform.childCount; i++)
        {
            // Quito al animacion de brillar
            transform.GetChild(i).GetComponent<Animator>().SetBool("Brillar", false);
            // Oculto los corazones
            Image image = transform.GetChild(i).GetComponent<Image>();
            image.color = new Vector4(image.color.r, image.color.g, image.color.b, 0.0f);

            // Resetting the index makes the next IniciarEstrellas start again from the first
            // child.
            contador = 0;
        }
    }
}
