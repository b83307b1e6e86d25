/*
 * Fills the continue and decline labels of two panel layouts with localized words. The child
 * indices must match the hierarchy: the decline label sits under child 5 in the first panel and
 * child 4 in the second.
 */
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class ContinuarController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.GetChild(0).GetChild(1).GetComponent<Text>().text = LocalizationGame.palabraContinuar;
		transform.GetChild(0).GetChild(5).GetChild(0).GetComponent<Text>().text = LocalizationGame.palabraNoContinuar;
		transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LocalizationGame.palabraContinuar;
		transform.GetChild(1).GetChild(4).GetChild(0).GetComponent<Text>().text = LocalizationGame.palabraNoContinuar;
	}
}
