/*
 * Fills the two texts under the second child with the localized final messages at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class MensajeFinalController : MonoBehaviour
{
    private void Start()
    {
        Debug.Log("ENTRA");

        transform.GetChild(1).GetChild(0).GetComponent<Text>().text = LocalizationGame.mensajeFinal1;
        transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LocalizationGame.mensajeFinal2;
    }
}
