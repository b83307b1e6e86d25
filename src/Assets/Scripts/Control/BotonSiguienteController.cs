/*
 * Runs the next-level button. A press is accepted only after the button has once been at full
 * size; it stops the animator, shrinks and greys the button and plays a click. A release over the
 * button locks it for good, resets attempts and the revive price in DataManager, clears assisted
 * mode and asks GameControl to move to the next level. A release elsewhere only restores the white
 * tint.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonSiguienteController : MonoBehaviour
{

    private bool bloqueado;
    private bool botonTocado;

    /// <summary>
    /// Becomes true on the first frame the x scale is exactly 1 and is never reset, so presses are
    /// ignored until the button has reached full size.
    /// </summary>
    private bool visible;
    private Image imagenSiguiente;

    private RectTransform _transform;


    private void Start()
    {
        imagenSiguiente = transform.GetChild(0).GetComponent<Image>();
        _transform = transform.GetComponent<RectTransform>();
    }


    private void Update()
    {
        float scale = _transform.localScale.x;
        if (scale == 1)
        {
            visible = true;
        }
    }


    private bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if (results.Count > 0)
        {
            if (results[0].gameObject.name == "BotonSiguiente")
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


    public void TocandoBotonSiguiente()
    {
        if (!bloqueado && !botonTocado && visible)
        {
            // Stops the Animator before setting the scale so it no longer drives this object; an
            // AudioSource is expected here, and the click is replayed only if it is not already
            // sounding.
            GetComponent<Animator>().enabled = false;

            GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f, 
                GetComponent<RectTransform>().localScale.z);

            imagenSiguiente.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }


    public void BotonSiguienteTocado()
    {
        // Unlike the press handler, this does not check visible, so a release over the button
        // counts even before it has reached full size.
        if (!bloqueado && !botonTocado)
        {
            GetComponent<RectTransform>().localScale = new Vector3(1, 1, 
                GetComponent<RectTransform>().localScale.z);

            if (IsPointerOverUIObject())
            {
                botonTocado = true;

                // Attempts and the revive price are reset only when a DataManager exists in the
                // scene.
                if (FindObjectOfType(typeof(DataManager)))
                {
                    ((DataManager)FindObjectOfType(typeof(DataManager))).ReiniciarIntentos();
                }

                if (FindObjectOfType(typeof(DataManager)))
                {
                    ((DataManager)FindObjectOfType(typeof(DataManager))).ReiniciarPrecioRevivirMonedas();
                }

                StartCoroutine(Siguiente());
            }
            else
            {
                imagenSiguiente.color = new Vector4(1, 1, 1, 1);
            } 
        }
    }

    IEnumerator Siguiente()
    {
        // Assisted mode is cleared before the level change; all the work runs during
        // StartCoroutine, and the single yield only ends the coroutine a frame later.
        if (FindObjectOfType(typeof(DataManager)) && ((DataManager)FindObjectOfType(typeof(DataManager)))
            .DevuelveModoAsistido())
        {
            ((DataManager)FindObjectOfType(typeof(DataManager))).AsignarModoAsistido(false);
        }

        if(FindObjectOfType(typeof(GameControl)))
        {
            ((GameControl)FindObjectOfType(typeof(GameControl))).SiguienteNivel();
        }

        yield return null;
    }
}
