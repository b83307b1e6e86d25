/*
 * On first launch, when the "primeraVez" preference is 0 or absent, Awake sets it to 1, zeroes the
 * consent flags and stores a language index.
 */
using UnityEngine;

public class DetectarIdiomaController : MonoBehaviour
{
    private void Awake()
    {
        int primeraVez = PlayerPrefs.GetInt("primeraVez");
        if (primeraVez == 0)
        {
            Debug.Log("PRIMERA VEZ");
            PlayerPrefs.SetInt("primeraVez", 1);
            PlayerPrefs.SetInt("primeraVezConsent", 0);
            PlayerPrefs.SetInt("Consent", 0);
            // Index 0 covers any system language other than Spanish (1), French (2) or German (3).
            PlayerPrefs.SetInt("idioma", 0);
            if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerPrefs.SetInt("idioma", 1);
            }
            else if (Application.systemLanguage == SystemLanguage.French)
            {
                PlayerPrefs.SetInt("idioma", 2);
            }
            else if (Application.systemLanguage == SystemLanguage.German)
            {
                PlayerPrefs.SetInt("idioma", 3);
            }
        }
    }
}
