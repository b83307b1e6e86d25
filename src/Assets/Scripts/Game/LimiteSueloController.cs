/*
 * At start, moves the object's local Y to -1 on screens with one of a few exact tall aspect
 * ratios.
 */
using UnityEngine;

public class LimiteSueloController : MonoBehaviour
{
    void Start()
    {
        float relation = (float)Screen.height / Screen.width;
        // The invariant culture keeps a dot separator, so a 1080 by 2340 screen gives "2.17" and
        // matches.
        string relacionString = relation.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        if (relacionString == "2.17" || relacionString == "2.16" || relacionString == "2.00")
        {
            transform.localPosition = new Vector3(transform.localPosition.x, -1f, transform.localPosition.z);
        }
    }
}
