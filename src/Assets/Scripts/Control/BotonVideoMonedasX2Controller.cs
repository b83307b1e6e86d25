/*
 * Runs the double-coins video button, whose lock follows whether AdsScript has a rewarded video
 * loaded. Start greys and locks the button and requests a video if none is loaded; Update keeps
 * checking and unlocks and whitens it once one is ready. Press and release follow the same pattern
 * as the other buttons, and a release over the button shows the rewarded video at most once.
 * RecompensaX2Video is a public method that reveals a child of the level-complete canvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class BotonVideoMonedasX2Controller : MonoBehaviour
{

    private bool bloqueado;
    private bool botonTocado;
    /// <summary>
    /// True between press and release; it stops Update from repainting the grey pressed tint white
    /// while the pointer is held down.
    /// </summary>
    private bool tocando;

    private bool visible;

    private Image imagenBotonMonedasX2;

    private void Start()
    {
        imagenBotonMonedasX2 = transform.GetChild(0).GetComponent<Image>();

        // With no video loaded, the button starts grey and locked and asks AdsScript to load one;
        // if no AdsScript exists at all, the button stays unlocked.
        if (FindObjectOfType(typeof(AdsScript)) && !((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
        {
            Image imagenBoton = transform.GetChild(0).GetComponent<Image>();
            imagenBoton.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            Text textoBoton = transform.GetChild(0).GetChild(0).GetComponent<Text>();
            textoBoton.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            bloqueado = true;

            ((AdsScript)FindObjectOfType(typeof(AdsScript))).RequestRewardBasedVideo();
        }
    }


    private void Update()
    {
        // Latches once the image alpha is exactly 1 and is never reset; presses are ignored until
        // then.
        if(imagenBotonMonedasX2.color.a == 1)
        {
            visible = true;
        }

        // Checked every frame until the button is used: as soon as a video is loaded, image and
        // text go back to white and the lock is lifted.
        if (!botonTocado && !tocando && FindObjectOfType(typeof(AdsScript))
            && ((AdsScript)FindObjectOfType(typeof(AdsScript))).RewardedVideoCargado())
        {
            Image imagenBoton = transform.GetChild(0).GetComponent<Image>();
            imagenBoton.color = new Vector4(1, 1, 1, 1);

            Text textoBoton = transform.GetChild(0).GetChild(0).GetComponent<Text>();
            textoBoton.color = new Vector4(1, 1, 1, 1);

            bloqueado = false;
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
            if (results[0].gameObject.name == "BotonVideoX2")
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


    public void TocandoVideoPubliMonedasX2()
    {
        if (!bloqueado && !botonTocado && visible)
        {
            tocando = true;

            transform.GetComponent<RectTransform>().localScale = new Vector3(0.9f, 0.9f,
                transform.GetComponent<RectTransform>().localScale.z);

            Image imagenBoton = transform.GetChild(0).GetComponent<Image>();
            imagenBoton.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            Text textoBoton = transform.GetChild(0).GetChild(0).GetComponent<Text>();
            textoBoton.color = new Vector4(0.3921569f, 0.3921569f, 0.3921569f, 1);

            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }


    public void BotonVideoPubliMonedasX2Tocado()
    {
        if (!bloqueado && !botonTocado)
        {
            transform.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 
                transform.GetComponent<RectTransform>().localScale.z);

            if (IsPointerOverUIObject())
            {
                botonTocado = true;

                // botonTocado is set before this check, so if no video is loaded at release the
                // button stays used and nothing is shown.
                if (FindObjectOfType(typeof(AdsScript)) && ((AdsScript)FindObjectOfType(typeof(AdsScript)))
                    .RewardedVideoCargado())
                {
                    ((AdsScript)FindObjectOfType(typeof(AdsScript))).ShowRewardBasedVideo(2);
                }
            }
            else
            {
                Image imagenBoton = transform.GetChild(0).GetComponent<Image>();
                imagenBoton.color = new Vector4(1, 1, 1, 1);

                Text textoBoton = transform.GetChild(0).GetChild(0).GetComponent<Text>();
                textoBoton.color = new Vector4(1, 1, 1, 1);
            }
        }

        // Cleared on every release, even a locked or off-button one, so Update can resume
        // recolouring.
        tocando = false;
    }


    public void RecompensaX2Video()
    {
        // Turns on child 6 of the object named CanvasLevelComplete, only if that object is found.
        if (GameObject.Find("CanvasLevelComplete"))
        {
            GameObject.Find("CanvasLevelComplete").transform.GetChild(6).gameObject.SetActive(true);
        }
    }
}
