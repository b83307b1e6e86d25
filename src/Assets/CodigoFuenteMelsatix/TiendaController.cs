/*
 * Keeps one shop object alive across scene loads and opens or closes it. IniciarTienda activates
 * the first four children, shows the coin count from DataManager and starts the heart shine on
 * every EstrellaCorazonesController. QuitarTienda stops those animations, refreshes the coin text
 * and deactivates every child. tiendaIniciada guards both, so opening twice does nothing and
 * closing only runs after an open.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TiendaController : MonoBehaviour
{
    private bool tiendaIniciada;

    /// <summary>
    /// Holds the first shop instance; any later copy destroys itself in Awake.
    /// </summary>
    private static GameObject _instantiate;

    private void Awake()
    {
        if (_instantiate == null)
        {
            _instantiate = gameObject;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        // Child indices are fixed: child 1's child 1 holds the lives-and-coins phrase and children
        // 4 to 8 hold the purchase texts, so reordering the hierarchy changes which text each line
        // writes.
        transform.GetChild(1).GetChild(1).GetComponent<Text>().text = LocalizationGame.fraseVidasYMonedas;
        transform.GetChild(4).GetChild(0).GetComponent<Text>().text = LocalizationGame.vidasInfinitasCompradas;
        transform.GetChild(5).GetChild(0).GetComponent<Text>().text = LocalizationGame.monedas2000Compradas;
        transform.GetChild(6).GetChild(0).GetComponent<Text>().text = LocalizationGame.monedas7000Compradas;
        transform.GetChild(7).GetChild(0).GetComponent<Text>().text = LocalizationGame.monedas15000Compradas;
        transform.GetChild(8).GetChild(0).GetComponent<Text>().text = LocalizationGame.monedas40000Compradas;
    }

    public void IniciarTienda()
    {
        if (!tiendaIniciada)
        {
            tiendaIniciada = true;

            StartCoroutine(IniciarTiend());
        }
    }

    IEnumerator IniciarTiend()
    {

        // Only children 0 to 3 are opened here; children 4 to 8 keep their current state.
        for (int i = 0; i < 4; i++)
        {
            transform.GetChild(i).gameObject.SetActive(true);
        }
        // The coin text is filled only when an ActualizarMonedasTienda exists, and a DataManager
        // must then exist as well.
        if (FindObjectOfType(typeof(ActualizarMonedasTienda)))
        {
           ((ActualizarMonedasTienda)FindObjectOfType(typeof(ActualizarMonedasTienda))).GetComponent<Text>().text = string.Empty + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
        }

        // Inicio corazones brillantes
        if (FindObjectOfType(typeof(EstrellaCorazonesController)))
        {
            EstrellaCorazonesController[] estrellasCorazone = (EstrellaCorazonesController[])FindObjectsOfType(typeof(EstrellaCorazonesController));
            foreach (EstrellaCorazonesController item in estrellasCorazone)
            {
                item.IniciarEstrellas();
            }
        }

        // The steps above run at once when the coroutine starts; this single yield only ends the
        // iterator.
        yield return null;
    }

    public void QuitarTienda()
    {
        if (tiendaIniciada)
        {
            StartCoroutine(QuitarTiend());
        }
    }

    IEnumerator QuitarTiend()
    {
        if (FindObjectOfType(typeof(EstrellaCorazonesController)))
        {
            EstrellaCorazonesController[] estrellasCoracones = (EstrellaCorazonesController[])FindObjectsOfType(typeof(EstrellaCorazonesController));
            foreach (EstrellaCorazonesController item in estrellasCoracones)
            {
                item.QuitarAnimacionesEstrellas();
            }
        }
        if (FindObjectOfType(typeof(ActualizarMonedasTienda)))
        {
            ((ActualizarMonedasTienda)FindObjectOfType(typeof(ActualizarMonedasTienda))).GetComponent<Text>().text = string.Empty + ((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveMonedas();
        }

        // Closes every child, including 4 to 8, not only the four opened by IniciarTiend.
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        // Cleared last so that the shop can be opened again.
        tiendaIniciada = false;

        yield return null;
    }
}
