/*
 * Shows the rate popup at most once, using a flag stored in DataManager. Start either marks the
 * popup as shown and activates it, or destroys this object. QuitarRate hides every child and
 * destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RateController : MonoBehaviour {

   private bool rateIniciado;

	// Use this for initialization
	void Start () {
		if (FindObjectOfType(typeof(DataManager)))
		{
			// The flag is stored before the popup shows, so later scene loads destroy this object.
			// Without a DataManager the object stays but never opens.
			if (!((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveRateMostrado())
			{
				((DataManager)FindObjectOfType(typeof(DataManager))).AsignarRateMostrado(true);
				IniciarRate();
			}
			else
			{
				Destroy(gameObject);
			}

		}
	}

    public void IniciarRate()
    {
        // rateIniciado makes repeated calls harmless. QuitarRate checks the same flag, so it does
        // nothing unless the popup was started.
        if (!rateIniciado)
        {
            rateIniciado = true;
            StartCoroutine(IniciarRat());
        }
    }

    IEnumerator IniciarRat()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        yield return null;
    }

    public void QuitarRate()
    {
        if (rateIniciado)
        {
            StartCoroutine(QuitarRat());
        }
    }

    IEnumerator QuitarRat()
    {
        // Every child is deactivated before Destroy, which hides the popup in this frame even
        // though destruction finishes later.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        rateIniciado = false;

		Destroy(gameObject);

        yield return null;
    }
}
