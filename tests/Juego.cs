using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Cada prueba: mundo nuevo con una carpeta de datos temporal, el juego arrancado como lo arranca el anfitrión.</summary>
public abstract class Juego : IDisposable
{
    /// <summary>
    /// A new GUID per test, so each test starts with no saved files and none collide.
    /// </summary>
    protected readonly string datos = Path.Combine(Path.GetTempPath(), "ldj-test-" + Guid.NewGuid().ToString("N"));

    private readonly TextWriter consola = Console.Out;
    /// <summary>Lo que el juego escribe (log:, url:, scene:).</summary>
    protected readonly StringWriter salida = new StringWriter();

    protected Juego()
    {
        // cada prueba es un arranque nuevo de la app: la tienda aún no está conectada
        foreach (var campo in new[] { "m_StoreController", "m_StoreExtensionProvider" })
            typeof(Purchaser).GetField(campo, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        // Output is captured before Iniciar, so logs written during start-up land in salida.
        Console.SetOut(salida);
        Anfitrion.Iniciar(datos);
    }

    public virtual void Dispose()
    {
        // The console is restored before asserting, so a failing assert does not leave output
        // redirected.
        Console.SetOut(consola);
        // Any exception the game raised fails the test here; tests that expect one must clear the
        // list first.
        Assert.Empty(Motor.Excepciones);
        Motor.Reiniciar(datos);
        Directory.Delete(datos, true);
    }

    protected static DataManager Dm => UnityEngine.Object.FindObjectOfType<DataManager>();
    protected static PlayerController Player => UnityEngine.Object.FindObjectOfType<PlayerController>();
    protected static GameObject Objeto(string nombre) => GameObject.Find(nombre);
    protected static string EscenaActiva => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
    /// <summary>
    /// GameObject.Find skips inactive objects, so an inactive object counts as absent.
    /// </summary>
    protected static bool Activo(string nombre) => GameObject.Find(nombre) != null;
    protected static string Texto(string nombre) => GameObject.Find(nombre).GetComponent<Text>().text;
    protected static GameObject Hijo(string nombre, params int[] indices)
    {
        var t = GameObject.Find(nombre).transform;
        foreach (var i in indices) t = t.GetChild(i);
        return t.gameObject;
    }
    /// <summary>Busca por nombre bajo esa raíz activa, también entre los objetos inactivos.</summary>
    protected static GameObject Buscar(string raiz, string nombre)
    {
        // A depth-first walk with a stack, last child first. The root must be active to be found,
        // and the first match by name is returned, or null.
        var pendientes = new System.Collections.Generic.Stack<Transform>();
        pendientes.Push(GameObject.Find(raiz).transform);
        while (pendientes.Count > 0)
        {
            var t = pendientes.Pop();
            if (t.name == nombre) return t.gameObject;
            for (int i = 0; i < t.childCount; i++) pendientes.Push(t.GetChild(i));
        }
        return null;
    }
    protected static void Esperar(float s) => Anfitrion.Esperar(s);
    /// <summary>
    /// The tap must succeed and the assert message is the name. Where a tap should do nothing,
    /// tests call Anfitrion.Tocar directly.
    /// </summary>
    protected static void Tocar(string nombre) => Assert.True(Anfitrion.Tocar(nombre), nombre);

    /// <summary>Vuelve a arrancar el juego con los mismos datos guardados (como cerrar y abrir la app).</summary>
    protected void Reabrir() => Anfitrion.Iniciar(datos);

    /// <summary>Entra en el nivel y espera a que se muestre el menú.</summary>
    protected static void Nivel(int n, float espera = 1)
    {
        Anfitrion.Escena("Level" + n);
        // A one-second default is enough for the level menu to show.
        Esperar(espera);
    }

    /// <summary>Entra en el nivel y empieza la partida con el botón de empezar.</summary>
    protected static void Jugar(int n)
    {
        Nivel(n);
        Tocar("BotonEmpezarPartida");
        Esperar(0.3f);
    }
}
