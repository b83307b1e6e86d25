/*
 * Hides every child of Nubes whose y is strictly above this object's y at Start. Each frame,
 * Update turns back on any inactive one that this object has since risen past. Start must have
 * found Nubes before Update runs.
 */
using UnityEngine;

public class ConstructorArribaNubesController : MonoBehaviour {

    private GameObject _nubes;

    // Use this for initialization
    void Start () {
        _nubes = GameObject.Find("Nubes").gameObject;
        for (int i = 0; i < _nubes.transform.childCount; i++)
        {
            if (transform.position.y < _nubes.transform.GetChild(i).position.y)
            {
                _nubes.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        for (int i = 0; i < _nubes.transform.childCount; i++)
        {
            if (transform.position.y > _nubes.transform.GetChild(i).position.y)
            {
                if (!_nubes.transform.GetChild(i).gameObject.activeSelf)
                {
                    _nubes.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
        }
    }
}
