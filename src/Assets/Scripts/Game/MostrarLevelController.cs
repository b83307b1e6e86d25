/*
 * Shows a banner with the localized day label and the GameControl index, and slides it away on
 * request. The text and its background animate out in two coroutines that run side by side.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MostrarLevelController : MonoBehaviour
{
    private GameObject _fondo;
    private GameObject _level;

    private Text _textoLevel;


    void Start()
    {
        _fondo = transform.GetChild(0).gameObject;
        _level = transform.GetChild(1).gameObject;
        _textoLevel = transform.GetChild(1).GetComponent<Text>();

        if (FindObjectOfType<GameControl>())
        {
            // With index 3, the label reads the day text, a space, then 3.
            _textoLevel.text = LocalizationGame.textoHudDia + " " + FindObjectOfType<GameControl>().index;
        }
    }

    /// <summary>
    /// Delays the exit by 1.5 s of real time before starting both animations.
    /// </summary>
    IEnumerator QuitarMostrarLevel()
    {
        yield return new WaitForSecondsRealtime(1.5f);

        IniciarQuitarMostrarLevel();
    }

    public void IniciarQuitarMostrarLevel()
    {
        StartCoroutine(QuitarTextoLevel());
        StartCoroutine(QuitarFondoLevel());
    }

    IEnumerator QuitarTextoLevel()
    {
        yield return new WaitForSecondsRealtime(0.05f);

        // The text is squashed to 0.6 on y, then pushed right 100 units per step until x reaches
        // 700, which takes 7 steps from x 0.
        _level.GetComponent<RectTransform>().localScale = new Vector3(_level.GetComponent<RectTransform>().localScale.x, 0.6f, _level.GetComponent<RectTransform>().localScale.z);

        while (_level.GetComponent<RectTransform>().anchoredPosition.x< 700)
        {
            _level.GetComponent<RectTransform>().anchoredPosition = new Vector2(_level.GetComponent<RectTransform>().anchoredPosition.x + 100, _level.GetComponent<RectTransform>().anchoredPosition.y);
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }

    IEnumerator QuitarFondoLevel()
    {
        yield return new WaitForSecondsRealtime(0.15f);

        // The background starts 0.1 s after the text and rises 15 units per step until y reaches
        // 130, so from y 0 it stops at 135 after 9 steps.
        while (_fondo.GetComponent<RectTransform>().anchoredPosition.y < 130f)
        {
            _fondo.GetComponent<RectTransform>().anchoredPosition = new Vector2(_fondo.GetComponent<RectTransform>().anchoredPosition.x, _fondo.GetComponent<RectTransform>().anchoredPosition.y + 15);
            yield return new WaitForSecondsRealtime(0.01f);
        }
    }
}
