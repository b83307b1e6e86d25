// Sustituto de UnityEngine (motor de Unity): objetos, componentes, jerarquía, ciclo de vida, corrutinas y el bucle de frames.
// No dibuja ni suena nada: guarda el estado que los scripts leen y escriben. Reloj propio de 0.02 s por frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _nombre;
        internal bool destruido;
        internal bool marcadoDestruir;

        public virtual string name { get => _nombre; set => _nombre = value; }

        internal static bool EsNulo(Object o) => ReferenceEquals(o, null) || o.destruido;
        public static implicit operator bool(Object o) => !EsNulo(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = EsNulo(a), bn = EsNulo(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object obj ? this == obj : o == null && EsNulo(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Motor.MarcarDestruir(o);
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go) go.transform.Raiz().gameObject.persistente = true;
        }

        public static T Instantiate<T>(T original) where T : Object => Motor.Clonar(original, null);
        /// <summary>
        /// This stub ignores the rotation argument and uses only the position, unlike Unity, which
        /// also applies the rotation to the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Motor.Clonar(original, position);

        public static Object FindObjectOfType(Type tipo) => Motor.Componentes(tipo).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object[] FindObjectsOfType(Type tipo)
        {
            var lista = Motor.Componentes(tipo).ToList();
            var arr = (Object[])Array.CreateInstance(tipo, lista.Count);
            for (int i = 0; i < lista.Count; i++) arr[i] = lista[i];
            return arr;
        }

        internal Object CopiaSuperficial() => (Object)MemberwiseClone();
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool activo = true;
        internal bool persistente;
        internal bool prefab;
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            Añadir(new Transform());
            Motor.raices.Add(transform);
        }
        internal GameObject(string name, bool sinRegistrar) { this.name = name; }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => activo;
        public bool activeInHierarchy => activo && !destruido && (transform.padre == null ? !prefab : transform.padre.gameObject.activeInHierarchy);

        public void SetActive(bool valor)
        {
            bool antes = activeInHierarchy;
            activo = valor;
            bool ahora = activeInHierarchy;
            if (!antes && ahora) Motor.Despertar(this);
            if (antes && !ahora) Motor.Desactivado(this);
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type tipo) => componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c) && !c.destruido);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type tipo)
        {
            var c = (Component)Activator.CreateInstance(tipo, true);
            if (c is Transform t)
            {
                // Como en Unity, un RectTransform sustituye al Transform del objeto
                var viejo = transform;
                t.localPosition = viejo.localPosition; t.localScale = viejo.localScale;
                t.padre = viejo.padre; t.hijos = viejo.hijos;
                foreach (var h in t.hijos) h.padre = t;
                var lista = t.padre == null ? Motor.raices : t.padre.hijos;
                int i = lista.IndexOf(viejo);
                if (i >= 0) lista[i] = t;
                componentes.Remove(viejo);
            }
            Añadir(c);
            if (c is MonoBehaviour mb && activeInHierarchy && !Motor.construyendo) Motor.Despertar(mb);
            return c;
        }
        internal void Añadir(Component c)
        {
            c.gameObject = this;
            if (c is Transform t) { transform = t; componentes.Insert(0, t); }
            else componentes.Add(c);
        }

        public void SendMessage(string metodo) => SendMessage(metodo, null);
        /// <summary>
        /// This stub silently ignores a method name that no component has, while Unity's
        /// SendMessage by default logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string metodo, object valor)
        {
            foreach (var c in componentes.OfType<MonoBehaviour>().ToList())
                Motor.Llamar(c, metodo, valor);
        }

        /// <summary>
        /// This stub compares only the object's own name. Unity's GameObject.Find also accepts a
        /// hierarchy path with slashes, which this stub never matches.
        /// </summary>
        public static GameObject Find(string nombre) =>
            Motor.Recorrido().Select(t => t.gameObject).FirstOrDefault(g => g.name == nombre && Motor.Vivo(g));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
    }

    public class Transform : Component
    {
        internal Transform padre;
        internal List<Transform> hijos = new List<Transform>();
        internal float anguloZ;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Here the world position is only the sum of local positions up the parent chain. Unity
        /// also applies each parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get => padre == null ? localPosition : padre.position + localPosition;
            set => localPosition = padre == null ? value : value - padre.position;
        }
        public Transform parent { get => padre; set => SetParent(value); }
        public int childCount => hijos.Count;
        public Transform GetChild(int i) => hijos[i];

        public void SetParent(Transform nuevo) => SetParent(nuevo, true);
        public void SetParent(Transform nuevo, bool worldPositionStays)
        {
            bool antes = gameObject.activeInHierarchy;
            Vector3 mundo = position;
            (padre == null ? Motor.raices : padre.hijos).Remove(this);
            padre = nuevo;
            (padre == null ? Motor.raices : padre.hijos).Add(this);
            if (worldPositionStays) position = mundo;
            bool ahora = gameObject.activeInHierarchy;
            if (!antes && ahora) Motor.Despertar(gameObject);
            if (antes && !ahora) Motor.Desactivado(gameObject);
        }

        /// <summary>
        /// This stub keeps only the z angle and ignores x and y, while Unity rotates about all
        /// three axes.
        /// </summary>
        public void Rotate(float x, float y, float z) => anguloZ += z;
        public Vector3 InverseTransformDirection(Vector3 direccion)
        {
            float angulo = 0;
            for (var t = this; t != null; t = t.padre) angulo += t.anguloZ;
            return Quaternion.AngleAxis(-angulo, Vector3.forward) * direccion;
        }

        internal Transform Raiz() => padre == null ? this : padre.Raiz();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition
        {
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so switching it on or off calls no OnEnable or OnDisable here,
        /// unlike Unity's enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool despierto;
        internal bool iniciado;

        public Coroutine StartCoroutine(IEnumerator rutina) => Motor.IniciarCorrutina(this, rutina);
        public Coroutine StartCoroutine(string metodo) => StartCoroutine((IEnumerator)Motor.Llamar(this, metodo, null));
        public void StopAllCoroutines() => Motor.PararCorrutinas(this);
        public void InvokeRepeating(string metodo, float retraso, float intervalo) =>
            Motor.invocaciones.Add(new Motor.Invocacion { dueño = this, metodo = metodo, siguiente = Motor.tiempo + retraso, intervalo = intervalo });
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour dueño;
        internal IEnumerator rutina;
        internal object espera;
        internal double hasta;
        internal long frame;
        internal bool terminada;
    }

    public class WaitForSecondsRealtime
    {
        /// <summary>
        /// This stub measures the wait on its own frame clock of 0.02 s per frame, not on real
        /// elapsed time as Unity does.
        /// </summary>
        internal readonly float segundos;
        public WaitForSecondsRealtime(float time) { segundos = time; }
    }

    public class WaitUntil
    {
        internal readonly Func<bool> condicion;
        public WaitUntil(Func<bool> predicate) { condicion = predicate; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    // ------------------------------------------------------------------ El bucle
    // Lo que no es API de Unity (Reiniciar, Avanzar, Frame, ConstruirEscena, Puntero, Pantalla, TrasFisica, Urls)
    // es para el anfitrión: hace la parte de Unity que aquí no existe.
    public static class Motor
    {
        public const float Paso = 0.02f;
        internal static readonly List<Transform> raices = new List<Transform>();
        internal static readonly List<Coroutine> corrutinas = new List<Coroutine>();
        internal static readonly List<Invocacion> invocaciones = new List<Invocacion>();
        internal static readonly List<Object> porDestruir = new List<Object>();
        internal static readonly List<Action> siguienteFrame = new List<Action>();
        internal static double tiempo;
        internal static long frame;
        internal static bool construyendo;
        internal static string escenaPendiente;
        internal static string escenaActiva = string.Empty;
        internal static double inicioEscena;
        internal static Vector2 puntero;
        internal static bool pulsado;
        internal static int ancho = 750, alto = 1334;
        internal static System.Random azar = new System.Random(0);
        internal static string rutaDatos = string.Empty;

        /// <summary>Construye la escena pedida (del anfitrión); un nombre que no conoce queda vacío.</summary>
        public static Action<string> ConstruirEscena;
        /// <summary>Se llama tras cada paso de física (el anfitrión pone el suelo).</summary>
        public static Action TrasFisica;
        /// <summary>Las direcciones abiertas con Application.OpenURL.</summary>
        public static readonly List<string> Urls = new List<string>();
        /// <summary>Las excepciones de los scripts: como Unity, se escriben y el juego sigue.</summary>
        public static readonly List<Exception> Excepciones = new List<Exception>();

        internal class Invocacion { public MonoBehaviour dueño; public string metodo; public double siguiente; public float intervalo; }


        public static void Reiniciar(string persistentDataPath)
        {
            foreach (var r in raices.ToList()) Eliminar(r.gameObject);
            raices.Clear(); corrutinas.Clear(); invocaciones.Clear(); porDestruir.Clear(); siguienteFrame.Clear(); Urls.Clear(); Excepciones.Clear();
            tiempo = 0; frame = 0; inicioEscena = 0; escenaPendiente = null; escenaActiva = string.Empty;
            puntero = Vector2.zero; pulsado = false; ancho = 750; alto = 1334; azar = new System.Random(0);
            rutaDatos = persistentDataPath;
            PlayerPrefs.Leer();
            Time.timeScale = 1; AudioListener.volume = 1; Application.targetFrameRate = -1;
            Purchasing.TiendaSimulada.Pagado = false;
            GoogleMobileAds.Api.RewardBasedVideoAd.instancia = null;
            GoogleMobileAds.Api.RewardBasedVideoAd.SinVideos = false;
        }

        /// <summary>Deja el objeto como prefab: fuera de la escena, solo para Instantiate.</summary>
        public static void ComoPrefab(GameObject g) => g.prefab = true;
        public static void Puntero(Vector2 posicion, bool abajo) { puntero = posicion; pulsado = abajo; }
        public static void Pantalla(int width, int height) { ancho = width; alto = height; }
        public static void Avanzar(float segundos)
        {
            for (int n = (int)Math.Round(segundos / Paso); n > 0; n--) Frame();
        }

        public static void Frame()
        {
            frame++;
            tiempo += Paso;
            var llamadas = siguienteFrame.ToList(); siguienteFrame.Clear();
            foreach (var a in llamadas)
            {
                try { a(); }
                catch (Exception e) { Informar(e); }
            }
            Starts();
            // This stub runs FixedUpdate exactly once per frame. Unity runs it zero or more times
            // per frame, depending on elapsed time.
            foreach (var mb in Activos()) if (mb.iniciado) Llamar(mb, "FixedUpdate", null);
            Fisica();
            TrasFisica?.Invoke();
            Starts();
            foreach (var mb in Activos()) if (mb.iniciado) Llamar(mb, "Update", null);
            foreach (var c in corrutinas.ToList())
                if (!c.terminada && c.frame < frame && Vivo(c.dueño.gameObject) && Lista(c)) Seguir(c);
            corrutinas.RemoveAll(c => c.terminada);
            foreach (var inv in invocaciones.ToList())
            {
                if (!invocaciones.Contains(inv) || tiempo < inv.siguiente - 1e-6) continue;
                inv.siguiente += inv.intervalo;
                Llamar(inv.dueño, inv.metodo, null);
            }
            Destrucciones();
            if (escenaPendiente != null) CargarEscena();
        }

        internal static void EnSiguienteFrame(Action a) => siguienteFrame.Add(a);

        // ----- recorridos
        internal static IEnumerable<Transform> Recorrido()
        {
            foreach (var r in raices.ToList())
                foreach (var t in Subarbol(r)) yield return t;
        }
        internal static IEnumerable<Transform> Subarbol(Transform t)
        {
            yield return t;
            foreach (var h in t.hijos.ToList())
                foreach (var x in Subarbol(h)) yield return x;
        }
        internal static bool Vivo(GameObject g)
        {
            if (Object.EsNulo(g) || !g.activeInHierarchy) return false;
            for (var t = g.transform; t != null; t = t.padre) if (t.gameObject.marcadoDestruir) return false;
            return true;
        }
        internal static IEnumerable<Component> Componentes(Type tipo) =>
            Recorrido().Where(t => Vivo(t.gameObject)).SelectMany(t => t.gameObject.componentes.ToList())
                .Where(c => tipo.IsInstanceOfType(c) && !c.destruido && !c.marcadoDestruir);
        static List<MonoBehaviour> Activos() =>
            Componentes(typeof(MonoBehaviour)).Cast<MonoBehaviour>().Where(m => m.enabled).ToList();

        // ----- ciclo de vida
        internal static void Despertar(GameObject g)
        {
            if (construyendo || !g.activeInHierarchy) return;
            foreach (var mb in g.componentes.OfType<MonoBehaviour>().ToList()) Despertar(mb);
            foreach (var h in g.transform.hijos.ToList())
                if (h.gameObject.activeInHierarchy) Despertar(h.gameObject);
        }
        internal static void Despertar(MonoBehaviour mb)
        {
            if (mb.despierto || mb.destruido) return;
            mb.despierto = true;
            // This stub calls only Awake on activation. It never calls OnEnable, OnDisable or
            // OnDestroy, all of which Unity calls during an object's life.
            Llamar(mb, "Awake", null);
        }
        static void Starts()
        {
            bool otra = true;
            while (otra)
            {
                otra = false;
                foreach (var mb in Activos())
                    if (mb.despierto && !mb.iniciado && mb.enabled && Vivo(mb.gameObject))
                    {
                        mb.iniciado = true; otra = true;
                        Llamar(mb, "Start", null);
                    }
            }
        }
        internal static void Desactivado(GameObject g)
        {
            var dueños = new HashSet<Component>(Subarbol(g.transform).SelectMany(t => t.gameObject.componentes));
            foreach (var c in corrutinas) if (dueños.Contains(c.dueño)) c.terminada = true;
        }

        static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
        internal static object Llamar(MonoBehaviour mb, string nombre, object valor)
        {
            var clave = (mb.GetType(), nombre);
            if (!metodos.TryGetValue(clave, out var m))
            {
                for (var t = mb.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == nombre && x.GetParameters().Length <= 1)
                        .OrderByDescending(x => x.GetParameters().Length == (valor == null ? 0 : 1)).FirstOrDefault();
                metodos[clave] = m;
            }
            if (m == null) return null;
            try { return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { valor }); }
            catch (TargetInvocationException e) { Informar(e.InnerException); return null; }
        }
        internal static void Informar(Exception e)
        {
            Excepciones.Add(e);
            Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
        }

        // ----- corrutinas
        internal static Coroutine IniciarCorrutina(MonoBehaviour dueño, IEnumerator rutina)
        {
            var c = new Coroutine { dueño = dueño, rutina = rutina };
            if (!Vivo(dueño.gameObject)) return c;
            corrutinas.Add(c);
            Seguir(c);
            return c;
        }
        static void Seguir(Coroutine c)
        {
            bool sigue;
            try { sigue = c.rutina.MoveNext(); }
            catch (Exception e) { Informar(e); sigue = false; }
            if (!sigue) { c.terminada = true; return; }
            c.espera = c.rutina.Current;
            c.frame = frame;
            c.hasta = c.espera is WaitForSecondsRealtime w ? tiempo + w.segundos : tiempo;
        }
        static bool Lista(Coroutine c) =>
            c.espera is WaitUntil u ? u.condicion() : tiempo >= c.hasta - 1e-6;
        internal static void PararCorrutinas(MonoBehaviour mb)
        {
            foreach (var c in corrutinas) if (c.dueño == (object)mb) c.terminada = true;
        }

        // ----- física: Rigidbody2D con gravedad y fuerzas; los contactos los pone el anfitrión
        static void Fisica()
        {
            foreach (var rb in Componentes(typeof(Rigidbody2D)).Cast<Rigidbody2D>().ToList())
            {
                // This stub fixes gravity at -9.81 on y, and only stored forces and gravity change
                // the velocity. No collisions or drag are applied, unlike Unity's 2D physics,
                // whose gravity is also configurable.
                rb.velocity += rb.fuerzas * Paso + new Vector2(0, -9.81f) * rb.gravityScale * Paso;
                rb.fuerzas = Vector2.zero;
                rb.transform.position += (Vector3)(rb.velocity * Paso);
            }
        }

        // ----- destrucción
        internal static void MarcarDestruir(Object o)
        {
            if (Object.EsNulo(o) || o.marcadoDestruir) return;
            o.marcadoDestruir = true;
            porDestruir.Add(o);
        }
        static void Destrucciones()
        {
            while (porDestruir.Count > 0)
            {
                var lista = porDestruir.ToList(); porDestruir.Clear();
                foreach (var o in lista)
                {
                    if (o is GameObject g) Eliminar(g);
                    else if (o is Component c && !c.destruido) { c.destruido = true; c.gameObject.componentes.Remove(c); Desactivar(c); }
                }
            }
        }
        static void Eliminar(GameObject g)
        {
            if (g.destruido) return;
            var t = g.transform;
            (t.padre == null ? raices : t.padre.hijos).Remove(t);
            foreach (var x in Subarbol(t).ToList())
            {
                x.gameObject.destruido = true;
                foreach (var c in x.gameObject.componentes) { c.destruido = true; Desactivar(c); }
            }
        }
        static void Desactivar(Component c)
        {
            foreach (var co in corrutinas) if (co.dueño == (object)c) co.terminada = true;
            invocaciones.RemoveAll(i => i.dueño == (object)c);
        }

        // ----- escenas
        internal static void CargarEscena()
        {
            string nombre = escenaPendiente;
            escenaPendiente = null;
            foreach (var r in raices.ToList()) if (!r.gameObject.persistente) Eliminar(r.gameObject);
            escenaActiva = nombre;
            inicioEscena = tiempo;
            Console.WriteLine("scene: " + nombre);
            construyendo = true;
            try { ConstruirEscena?.Invoke(nombre); }
            finally { construyendo = false; }
            foreach (var r in raices.ToList()) Despertar(r.gameObject);
            Destrucciones();
        }

        // ----- Instantiate: copia profunda del objeto con sus hijos y componentes
        internal static T Clonar<T>(T original, Vector3? posicion) where T : Object
        {
            GameObject go = original as GameObject ?? (original as Component).gameObject;
            var mapa = new Dictionary<Object, Object>();
            var copia = Copiar(go.transform, mapa);
            foreach (var par in mapa.ToList())
                if (par.Value is Component c && !(c is Transform)) Reenlazar(c, mapa);
            copia.gameObject.name = go.name + "(Clone)";
            copia.gameObject.prefab = false;
            raices.Add(copia);
            copia.localPosition = posicion ?? go.transform.position;
            Despertar(copia.gameObject);
            return (T)mapa[original];
        }
        static Transform Copiar(Transform t, Dictionary<Object, Object> mapa)
        {
            var g = t.gameObject;
            var ng = new GameObject(g.name, true) { tag = g.tag, activo = g.activo, prefab = g.prefab };
            mapa[g] = ng;
            foreach (var c in g.componentes)
            {
                // This shallow copy keeps every field, including private non-serialized ones.
                // Unity's Instantiate copies only serialized fields, so here more of the
                // original's state carries over into the clone.
                var nc = (Component)c.CopiaSuperficial();
                nc.destruido = false; nc.marcadoDestruir = false;
                if (nc is MonoBehaviour mb) { mb.despierto = false; mb.iniciado = false; }
                if (nc is Transform nt) { nt.padre = null; nt.hijos = new List<Transform>(); }
                ng.Añadir(nc);
                mapa[c] = nc;
            }
            foreach (var h in t.hijos)
            {
                var nh = Copiar(h, mapa);
                nh.padre = ng.transform;
                ng.transform.hijos.Add(nh);
            }
            return ng.transform;
        }
        static void Reenlazar(Component c, Dictionary<Object, Object> mapa)
        {
            for (var t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(c) is Object o && mapa.TryGetValue(o, out var nuevo)) f.SetValue(c, nuevo);
        }
    }
}
