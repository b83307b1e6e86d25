/*
 * Each frame destroys every child of Nubes whose y is below this object's y. Start must have found
 * Nubes before Update runs.
 */
using UnityEngine;

public class DestructorNubesController : MonoBehaviour {

    private GameObject _nubes;

    void Start () {
        _nubes = GameObject.Find("Nubes").gameObject;
    }

    private void Update() {
        for (int i = 0; i < _nubes.transform.childCount; i++)
        {
            if (transform.position.y > _nubes.transform.GetChild(i).position.y)
            {
                Destroy(_nubes.transform.GetChild(i).gameObject);
            }
        }
    }
}
