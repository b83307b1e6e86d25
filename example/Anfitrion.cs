// El anfitrión (la parte de Unity): registra las escenas, carga la primera, corre los frames y da los toques,
// los contactos y el suelo. Lee una orden por línea de la entrada o del archivo dado y la repite como "> orden".
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Anfitrion
{
    static bool enElAire = true;

    /// <summary>Mundo nuevo con los datos guardados en esa carpeta, y la escena de inicio cargada.</summary>
    public static void Iniciar(string rutaDatos)
    {
        Directory.CreateDirectory(rutaDatos);
        Motor.Reiniciar(rutaDatos);
        Motor.ConstruirEscena = nombre => { enElAire = true; Escenas.Construir(nombre); };
        Motor.TrasFisica = Suelo;
        Escena(Escenas.Splash);
    }

    // El suelo del nivel: el único contacto que pone el anfitrión sin orden (como el collider del suelo)
    static void Suelo()
    {
        var player = UnityEngine.Object.FindObjectOfType<PlayerController>();
        if (!player) return;
        var t = player.transform;
        if (t.position.y > Escenas.AlturaInicio + 0.01f) { enElAire = true; return; }
        if (t.position.y >= Escenas.AlturaInicio) return;
        t.position = new Vector3(t.position.x, Escenas.AlturaInicio, t.position.z);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        if (!enElAire) return;
        enElAire = false;
        var checkGround = UnityEngine.Object.FindObjectOfType<CheckGround>();
        if (checkGround) checkGround.gameObject.SendMessage("OnTriggerEnter2D", ColliderCon("Suelo"));
    }

    public static void Esperar(float segundos) => Motor.Avanzar(segundos);

    public static void Escena(string nombre)
    {
        SceneManager.LoadScene(nombre);
        Motor.Frame();
    }

    public static bool Tocar(string nombre, bool fuera = false)
    {
        var boton = GameObject.Find(nombre);
        if (!boton) return false;
        var d = boton.GetComponent<Disparador>();
        Motor.Puntero(boton.transform.position, false);
        d?.Pulsar();
        if (fuera) Motor.Puntero(new Vector2(-5000, -5000), false);
        if (d && !(fuera && d.clic)) d.Soltar();
        Motor.Frame();
        return true;
    }

    public static void Toque()
    {
        Motor.Puntero(new Vector2(Screen.width / 2, Screen.height / 2), true);
        Motor.Frame();
        Motor.Puntero(new Vector2(Screen.width / 2, Screen.height / 2), false);
    }

    /// <summary>El cuerpo del player toca el objeto con esa etiqueta (o ese nombre).</summary>
    public static bool Golpe(string etiqueta)
    {
        var player = UnityEngine.Object.FindObjectOfType<PlayerController>();
        if (!player) return false;
        var otro = ColliderCon(etiqueta);
        if (etiqueta == "Suelo")
        {
            UnityEngine.Object.FindObjectOfType<CheckGround>().gameObject.SendMessage("OnTriggerEnter2D", otro);
            return true;
        }
        var cuerpo = UnityEngine.Object.FindObjectOfType<CheckBody>().gameObject;
        Contacto(Colliders().FirstOrDefault(c => c.gameObject == cuerpo), otro);
        return true;
    }
    /// <summary>Dos objetos de la escena (por etiqueta o nombre) se tocan, como los destructores o el jefe con un enemigo.</summary>
    public static bool Golpe(string a, string b)
    {
        Collider2D ca = ColliderDe(a), cb = ColliderDe(b);
        if (!ca || !cb) return false;
        Contacto(ca, cb);
        return true;
    }
    // Los dos reciben OnTriggerEnter2D con el collider del otro; un collider quitado o apagado no toca nada
    static void Contacto(Collider2D a, Collider2D b)
    {
        if (!a || !b || !a.enabled || !b.enabled) return;
        a.gameObject.SendMessage("OnTriggerEnter2D", b);
        b.gameObject.SendMessage("OnTriggerEnter2D", a);
    }
    // Los colliders de los objetos activos, sin los que se quitan en este frame (el del cuerpo al morir)
    static System.Collections.Generic.List<Collider2D> Colliders() => UnityEngine.Object.FindObjectsOfType(typeof(Collider2D)).Cast<Collider2D>().ToList();
    static Collider2D ColliderDe(string etiqueta)
    {
        var colliders = Colliders();
        return colliders.FirstOrDefault(x => x.tag == etiqueta) ?? colliders.FirstOrDefault(x => x.name == etiqueta);
    }
    static Collider2D ColliderCon(string etiqueta)
    {
        var c = ColliderDe(etiqueta);
        if (c) return c;
        var plano = new GameObject(etiqueta) { tag = etiqueta };
        UnityEngine.Object.Destroy(plano);
        return plano.AddComponent<BoxCollider2D>();
    }

    /// <summary>Lo que hace el ScrollRect bajo el dedo: lleva el contenido del carrusel a la página n.</summary>
    public static bool Deslizar(int pagina)
    {
        var container = GameObject.Find("Container");
        if (!container || pagina < 0 || pagina >= container.transform.childCount) return false;
        var rt = (RectTransform)container.transform;
        rt.anchoredPosition = new Vector2(-container.transform.GetChild(pagina).localPosition.x, rt.anchoredPosition.y);
        Motor.Frame();
        return true;
    }

    public static void Mostrar(Transform t, int nivel)
    {
        var texto = t.GetComponent<Text>();
        Console.WriteLine(new string(' ', nivel * 2) + t.name + " " + t.position + (texto ? " \"" + texto.text.Replace("\n", "\\n") + "\"" : ""));
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) Mostrar(t.GetChild(i), nivel + 1);
    }

    public static void Datos()
    {
        var dm = UnityEngine.Object.FindObjectOfType<DataManager>();
        if (!dm) { Console.WriteLine("no DataManager"); return; }
        string lista(Func<int, int> f) => string.Concat(Enumerable.Range(0, 10).Select(f));
        Console.WriteLine($"lives {dm.DevuelveVidas()}, coins {dm.DevuelveMonedas()}, level {dm.DevuelveLevel()}, character {dm.DevuelvePersonaje()}, " +
                          $"unlocked {lista(dm.DevuelvePersonajeDesbloqueado)}, bought {lista(dm.DevuelvePersonajeComprado)}, infinite lives {dm.DevuelveVidasInfinitas()}, attempts {dm.DevuelveIntentos()}");
        Console.WriteLine($"prize time {dm.DevuelveTiempoPremio()}, video time {dm.DevuelveTiempoBloqueoPubliMonedas()}, no-lives time {dm.DevuelveTiempoSinVidas()}");
        Console.WriteLine($"language {PlayerPrefs.GetInt("idioma")}, music {(PlayerPrefs.GetInt("musicaActivada") == 0 ? "on" : "off")}");
    }

    public static void Ejecutar(string linea)
    {
        linea = linea.Trim();
        if (linea.Length == 0 || linea.StartsWith("#")) return;
        Console.WriteLine("> " + linea);
        var partes = linea.Split(' ', 2);
        string orden = partes[0], arg = partes.Length > 1 ? partes[1].Trim() : string.Empty;
        bool ok = true;
        switch (orden)
        {
            case "wait": ok = float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s); if (ok) Esperar(s); break;
            case "tap": ok = Tocar(arg); break;
            case "tapoff": ok = Tocar(arg, true); break;
            case "swipe": ok = int.TryParse(arg, out int n) && Deslizar(n); break;
            case "touch": Toque(); break;
            case "hit": var dos = arg.Split(' '); ok = dos.Length == 2 ? Golpe(dos[0], dos[1]) : Golpe(arg); break;
            case "scene": Escena(arg); break;
            case "show":
                var g = GameObject.Find(arg);
                ok = g != null;
                if (ok) Mostrar(g.transform, 0);
                break;
            case "data": Datos(); break;
            default: Console.WriteLine("unknown command: " + orden); return;
        }
        if (!ok) Console.WriteLine("not found here: " + arg);
    }

    public static void Main(string[] args)
    {
        string datos = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "lastdayjumper-" + Guid.NewGuid().ToString("N"));
        Iniciar(datos);
        using TextReader entrada = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        string linea;
        while ((linea = entrada.ReadLine()) != null) Ejecutar(linea);
    }
}
