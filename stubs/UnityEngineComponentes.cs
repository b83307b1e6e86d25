// Sustituto de UnityEngine (motor de Unity): los componentes que usan los scripts.
// Física 2D sin colisiones (los contactos los da el anfitrión), nada se dibuja, anima ni suena: solo se guarda el estado.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float mass = 1;
        internal Vector2 fuerzas;
        /// <summary>
        /// Unlike Unity's AddForce, this stub takes no ForceMode2D argument. It only adds the force
        /// divided by mass to the pending sum in fuerzas.
        /// </summary>
        public void AddForce(Vector2 fuerza) => fuerzas += fuerza * (1 / mass);
    }

    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D { }
    public class BoxCollider2D : Collider2D { public Vector2 offset; }
    public class DistanceJoint2D : Behaviour { public float distance; }
    public class AreaEffector2D : Behaviour { public float forceMagnitude; }
    public class Collision2D { public GameObject gameObject; }

    public class Sprite : Object
    {
        public Sprite(string nombre) { name = nombre; }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public Sprite sprite;
        public int sortingOrder;
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, object> parametros = new Dictionary<string, object>();
        public void SetTrigger(string nombre) => parametros[nombre] = true;
        public void SetBool(string nombre, bool valor) => parametros[nombre] = valor;
        public void SetFloat(string nombre, float valor) => parametros[nombre] = valor;
        public bool GetBool(string nombre) => parametros.TryGetValue(nombre, out var v) && v is bool b && b;
        /// <summary>
        /// Unity returns the real state of the given layer. This stub ignores the layer and always
        /// returns a default info whose normalizedTime is 0.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int capa) => new AnimatorStateInfo();
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string nombre, float duracion) { name = nombre; length = duracion; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public float pitch = 1;
        private double inicio = double.NegativeInfinity;
        public bool isPlaying => clip != null && Motor.tiempo < inicio + clip.length - 1e-6;
        public void Play() => inicio = Motor.tiempo;
        public void Stop() => inicio = double.NegativeInfinity;
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Unity starts emitting here; in this stub Play has an empty body.
        /// </summary>
        public void Play() { }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main =>
            Motor.Componentes(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
    }
}
