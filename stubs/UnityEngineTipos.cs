// Sustituto de UnityEngine (motor de Unity): vectores, color, matemáticas, tiempo, entrada, pantalla, aplicación y preferencias.
// Solo los miembros que llaman los scripts; la entrada y la pantalla las pone el anfitrión (Motor.Puntero, Motor.Pantalla).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(float x, float y) : this(x, y, 0) { }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 MoveTowards(Vector3 actual, Vector3 destino, float maxDelta)
        {
            var d = destino - actual;
            float distancia = d.magnitude;
            return distancia <= maxDelta || distancia == 0 ? destino : actual + d / distancia * maxDelta;
        }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double m = angle * Math.PI / 360;
            var n = axis / axis.magnitude;
            float s = (float)Math.Sin(m);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(m));
        }
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v' = v + 2w(q×v) + 2q×(q×v)
            var u = new Vector3(q.x, q.y, q.z);
            var t = Cruz(u, v) * 2;
            return v + t * q.w + Cruz(u, t);
        }
        static Vector3 Cruz(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    }

    public static class Mathf
    {
        public static float Clamp(float valor, float min, float max) => valor < min ? min : valor > max ? max : valor;
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Abs(float valor) => Math.Abs(valor);
        public static float SmoothDamp(float actual, float destino, ref float velocidad, float tiempoSuave)
        {
            // Resorte críticamente amortiguado, paso Time.deltaTime, sin velocidad máxima
            float dt = Time.deltaTime;
            tiempoSuave = Math.Max(0.0001f, tiempoSuave);
            float omega = 2f / tiempoSuave, x = omega * dt;
            float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
            float cambio = actual - destino;
            float temp = (velocidad + omega * cambio) * dt;
            velocidad = (velocidad - omega * temp) * exp;
            float salida = destino + (cambio + temp) * exp;
            if (destino - actual > 0 == salida > destino) { salida = destino; velocidad = 0; }
            return salida;
        }
    }

    public static class Random
    {
        public static int Range(int min, int max) => max <= min ? min : Motor.azar.Next(min, max);
        /// <summary>
        /// NextDouble is below 1, so max is never returned in this stub, unlike Unity, whose float
        /// Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)Motor.azar.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime => Motor.Paso;
        public static float timeScale = 1;
        public static float timeSinceLevelLoad => (float)(Motor.tiempo - Motor.inicioEscena);
        public static float realtimeSinceStartup => (float)Motor.tiempo;
    }

    public static class Input
    {
        public static Vector3 mousePosition => Motor.puntero;
        /// <summary>
        /// Only button 0 can read as pressed here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int boton) => boton == 0 && Motor.pulsado;
    }

    public static class Screen
    {
        public static int width => Motor.ancho;
        public static int height => Motor.alto;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, OSXPlayer }
    public enum SystemLanguage { English, Spanish, French, German }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string persistentDataPath => Motor.rutaDatos;
        /// <summary>
        /// Always Android in this stub, whatever the machine, unlike Unity, which reports the
        /// running platform.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string identifier => "com.lannenia.lastdayjumper";
        /// <summary>
        /// Any culture other than es, fr or de maps to English; Unity reports many more languages.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentCulture.TwoLetterISOLanguageName switch
            {
                "es" => SystemLanguage.Spanish,
                "fr" => SystemLanguage.French,
                "de" => SystemLanguage.German,
                _ => SystemLanguage.English
            };
        /// <summary>
        /// Records and prints the URL without opening anything, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url)
        {
            Motor.Urls.Add(url);
            Console.WriteLine("url: " + url);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> valores = new Dictionary<string, int>();
        // Como en el teléfono duran entre arranques: un archivo "clave=valor" junto a los datos guardados
        static string Archivo => Path.Combine(Application.persistentDataPath, "playerprefs.txt");
        public static int GetInt(string clave) => valores.TryGetValue(clave, out var v) ? v : 0;
        /// <summary>
        /// Writes the whole file on every call, while Unity writes prefs to disk on Save or on
        /// quit.
        /// </summary>
        public static void SetInt(string clave, int valor)
        {
            valores[clave] = valor;
            File.WriteAllLines(Archivo, valores.Select(p => p.Key + "=" + p.Value));
        }
        internal static void Leer()
        {
            valores.Clear();
            if (!File.Exists(Archivo)) return;
            foreach (var linea in File.ReadAllLines(Archivo))
                valores[linea.Split('=')[0]] = int.Parse(linea.Split('=')[1]);
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje) => Console.WriteLine("log: " + mensaje);
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A fixed text, not the model of the machine.
        /// </summary>
        public static string deviceModel => "stand-in device";
        public static string operatingSystem => System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public class WWW
    {
        public static string EscapeURL(string s) => System.Net.WebUtility.UrlEncode(s);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}
