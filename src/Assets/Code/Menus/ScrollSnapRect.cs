using UnityEngine;

//Carrusel del menu de personajes: una pagina por personaje dentro del Container
public class ScrollSnapRect : MonoBehaviour
{
    private RectTransform _container;

    void Awake()
    {
        // Awake expects the page container to be the first child of this object's first child.
        _container = transform.GetChild(0).GetChild(0).GetComponent<RectTransform>();
    }

    void Start()
    {
        if (FindObjectOfType(typeof(DataManager)))
        {
            SetPage(((DataManager)FindObjectOfType(typeof(DataManager))).DevuelvePersonaje());
        }
    }

    //Mueve el contenido para que la pagina quede en el centro
    public void SetPage(int pagina)
    {
        // Moving by the page's negative local x puts that page's origin at the container's zero.
        // For example, a page at x 800 gives anchoredPosition.x -800; y is kept.
        _container.anchoredPosition = new Vector2(-_container.GetChild(pagina).localPosition.x, _container.anchoredPosition.y);
    }

    //Pagina mas cerca del centro segun donde esta ahora el contenido
    public int GetNearestPage()
    {
        int paginaCercana = 0;
        float distanciaMinima = float.MaxValue;
        for (int i = 0; i < _container.childCount; i++)
        {
            // This is zero for the page that SetPage centred: -800 plus 800.
            float distancia = Mathf.Abs(_container.anchoredPosition.x + _container.GetChild(i).localPosition.x);
            // A strict comparison, so on a tie the lower index wins. An empty container returns
            // page 0.
            if (distancia < distanciaMinima)
            {
                distanciaMinima = distancia;
                paginaCercana = i;
            }
        }
        return paginaCercana;
    }

    //Muestra como player el personaje de la pagina actual
    public void seleccionarPersonajeManual()
    {
        GameObject seleccionPer = GameObject.Find("SeleccionPersonaje");
        int pagina = GetNearestPage();

        for (int i = 0; i < seleccionPer.transform.childCount; i++)
        {
            // Child indices of SeleccionPersonaje must match page indices; only the matching one
            // stays active.
            seleccionPer.transform.GetChild(i).gameObject.SetActive(i == pagina);
        }

        // The camera refollows after the active player changes.
        if (FindObjectOfType(typeof(CameraFollow)))
        {
            ((CameraFollow)FindObjectOfType(typeof(CameraFollow))).ActualizarFollow();
        }
    }
}
