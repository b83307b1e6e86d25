/*
 * Runs a claim button for a coin reward. Pressing shrinks and greys the button and plays its
 * sound. Releasing restores full scale, and only if the pointer is still over this button it
 * starts four real-time coroutines at once: each coin child is set moving 0.01 s apart, the amount
 * text fades, the button shrinks to nothing, and a poll waits until every coin is inactive before
 * destroying the whole parent group. Start caches the image, label and sibling references that all
 * of this uses, and sets the label to the localized claim word.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonReclamarMonedasController : MonoBehaviour
{

    private bool bloqueado;
    /// <summary>
    /// Set once on a successful release and never cleared, so after that both handlers ignore input
    /// and the claim sequence runs at most once per instance.
    /// </summary>
    private bool botonTocado;

    private Image imageBotonReclamar;
    private Text textReclamar;

    /// <summary>
    /// Container whose children are the coins; each child must carry MoverMoneda2Controller, and
    /// their active state decides when the claim group is removed.
    /// </summary>
    private GameObject _monedas;
    private Text textoCantidadMonedas;

    private void Start()
    {
        imageBotonReclamar = transform.GetChild(0).GetComponent<Image>();
        textReclamar = transform.GetChild(0).GetChild(0).GetComponent<Text>();

        // Relies on sibling order: the parent's child 1 is the coin container and child 2 is the
        // amount text.
        _monedas = transform.parent.GetChild(1).gameObject;
        textoCantidadMonedas = transform.parent.GetChild(2).GetComponent<Text>();

        transform.GetChild(0).GetChild(0).GetComponent < UnityEngine.UI.Text>().text = LocalizationGame.palabraClaim;
    }


    /// <summary>
    /// Checks only the first, front-most raycast hit under the current pointer position, so the
    /// release counts only when an object with this exact name is topmost.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonReclamarMonedas")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }


    public void TocandoBotonReclamarMonedas()
    {
        if (!bloqueado && !botonTocado)
        {
            // Pressed feedback: scale drops to 0.9 with z kept, and the image and label get equal
            // RGB values below 1, a grey tint; the release handler puts scale back to 1.
            transform.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 
                transform.GetComponent<RectTransform>().localScale.z);

            imageBotonReclamar.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);
            textReclamar.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            if (GetComponent<AudioSource>())
            {
                GetComponent<AudioSource>().Play();
            }
            

        }
    }


    public void BotonReclamarMonedasTocado()
    {
        if (!bloqueado && !botonTocado)
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 
                transform.GetComponent<RectTransform>().localScale.z);

            // A release away from the button only restores the white tint and claims nothing; a
            // release over it runs the four coroutines below in parallel.
            if (IsPointerOverUIObject())
            {
                botonTocado = true;

                StartCoroutine(IniciarMoverMonedas());
                StartCoroutine(TextoCantidadMonedasInvisible());

                StartCoroutine(PonerBotonPequeño());

                StartCoroutine(QuitarReclamarRecompensa());
            }
            else
            {
                imageBotonReclamar.color = new Vector4(1, 1, 1, 1);
                textReclamar.color = new Vector4(1, 1, 1, 1);
            }

           
        }
    }


    IEnumerator IniciarMoverMonedas()
    {
        for (int i = 0; i < _monedas.transform.childCount; i++)
        {
            GameObject moneda = _monedas.transform.GetChild(i).gameObject;
            moneda.transform.GetComponent<MoverMoneda2Controller>().IniciarMoverMoneda();

            // Staggers the coins by 0.01 s of real time, so the stagger is unaffected by
            // Time.timeScale.
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }


    IEnumerator TextoCantidadMonedasInvisible()
    {
        while (textoCantidadMonedas.color.a > 0)
        {
            // Drops alpha by 0.2 per step: from 1 it goes 0.8, 0.6, 0.4, 0.2 and about 0, roughly
            // five steps.
            textoCantidadMonedas.color = new Color(textoCantidadMonedas.color.r, 
                textoCantidadMonedas.color.g, textoCantidadMonedas.color.b, 
                textoCantidadMonedas.color.a - 0.2f);

            yield return new WaitForSecondsRealtime(0.01f);
        }
    }


    IEnumerator PonerBotonPequeño()
    {
        while (GetComponent<RectTransform>().localScale.x > 0)
        {
            GetComponent<RectTransform>().localScale = new Vector3(GetComponent<RectTransform>().localScale.x - 0.2f,
                GetComponent<RectTransform>().localScale.y - 0.2f, GetComponent<RectTransform>().localScale.z);

            yield return new WaitForSecondsRealtime(0.01f);
        }

        // Stepping by 0.2 can leave x slightly below zero when the loop ends, so x and y are
        // pinned at exactly 0 here.
        GetComponent<RectTransform>().localScale = new Vector3(0, 0, GetComponent<RectTransform>().localScale.z);
    }


    IEnumerator QuitarReclamarRecompensa()
    {
        bool quitar = true;

        // Any coin that is still active blocks removal; with no coins at all, the group is
        // destroyed after the first wait.
        for (int a = 0; a < _monedas.transform.childCount; a++)
        {
            if (_monedas.transform.GetChild(a).gameObject.activeSelf)
            {
                quitar = false;
            }
        }

        yield return new WaitForSecondsRealtime(0.1f);

        if (quitar == false)
        {
            yield return new WaitForSecondsRealtime(0.1f);
            // Polls about every 0.2 s by starting a fresh instance of this coroutine instead of
            // looping.
            StartCoroutine(QuitarReclamarRecompensa());
        }
        else
        {
            // Destroying the parent removes the whole claim group, this button included.
            Destroy(transform.parent.gameObject);
        }
    }
}
