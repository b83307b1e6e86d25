// Sustituto de UnityEngine.UI, UnityEngine.EventSystems y UnityEngine.SceneManagement (motor de Unity).
// El raycast de la interfaz busca los gráficos activos con raycastTarget cuyo rectángulo (posición ± sizeDelta/2)
// contiene el puntero, el de más arriba (el último en la jerarquía) primero. Cargar una escena la construye el anfitrión.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public int fontSize = 14;
        public bool supportRichText = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        private static EventSystem actual;
        public static EventSystem current => actual ??= new EventSystem();

        public void RaycastAll(PointerEventData datos, List<RaycastResult> resultados)
        {
            var p = datos.position;
            var tocados = Motor.Componentes(typeof(UI.Graphic)).Cast<UI.Graphic>()
                .Where(g => g.enabled && g.raycastTarget && g.transform is RectTransform r &&
                            System.Math.Abs(p.x - r.position.x) <= r.sizeDelta.x / 2 &&
                            System.Math.Abs(p.y - r.position.y) <= r.sizeDelta.y / 2)
                .Reverse();
            resultados.AddRange(tocados.Select(g => new RaycastResult { gameObject = g.gameObject }));
        }
    }

    public class PointerEventData
    {
        public Vector2 position;
        public PointerEventData(EventSystem eventSystem) { }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Motor.escenaPendiente = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Motor.escenaActiva };
    }
}
