/*
 * These xUnit tests drive the level-2 character menu through helpers inherited from Juego. They
 * cover opening and closing the menu with its camera zoom, reloading the level with a newly chosen
 * character, the carousel's locked, price, select and buy states, the rising price of random
 * unlocks, and the lockout after the menu's coin video. Each test first seeds saved state through
 * Dm, then loads the level and opens the menu. It then taps buttons by object name and checks both
 * the scene objects and the values read back from Dm.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Menú de personajes, carrusel, desbloqueo al azar, monedas por vídeo del menú
public class PersonajeTests : Juego
{
    /// <summary>
    /// Shows "selected" for the current character and "select" for an owned character that is not
    /// chosen.
    /// </summary>
    static Text Elegir => Hijo("BotonSeleccionarComprar", 0, 0).GetComponent<Text>();
    /// <summary>
    /// For a locked character, this shows the day it unlocks, such as "Day 10" on page 2.
    /// </summary>
    static string Desbloqueo => Hijo("BotonSeleccionarComprar", 1).GetComponent<Text>().text;
    static string Precio => Hijo("BotonSeleccionarComprar", 0, 1, 0).GetComponent<Text>().text;

    /// <summary>
    /// Waits 0.1 seconds after the tap before callers assert on the menu.
    /// </summary>
    static void AbrirMenu()
    {
        Tocar("BotonMenuPersonaje");
        Esperar(0.1f);
    }
    /// <summary>
    /// The swipe must report success. Carousel pages match the Personaje indices, so page 1 shows
    /// gum, which is Personaje1.
    /// </summary>
    static void Ver(int pagina)
    {
        Assert.True(Anfitrion.Deslizar(pagina));
        Esperar(0.1f);
    }

    [Fact]
    public void ElMenuDePersonajesSeAbreConZoomYSeCierraIgual()
    {
        // The notification flag is set before the level loads, so it starts visible. Opening the
        // menu must clear both the object and the stored flag.
        Dm.AsignarNotificacionMenuPersonaje(true);
        Nivel(2);
        Assert.True(Activo("Notificacion"));
        AbrirMenu();
        Assert.True(Activo("Carrusel"));
        Assert.False(Hijo("CanvasVidas", 0).activeSelf);
        // The zoom size is checked at once, but the camera height only after a 0.5 second wait.
        Assert.Equal(3.8f, Camera.main.orthographicSize);
        Esperar(0.5f);
        Assert.Equal(-2, Camera.main.transform.position.y, 3);
        Assert.False(Activo("Notificacion"));
        Assert.False(Dm.DevuelveNotificacionMenuPersonaje());
        Assert.True(Activo("TextoExplicacion"));
        Assert.True(Dm.DevuelveExplicacionMenuPersonaje());
        Tocar("BotonExplicacionMenuPersonajes");
        Assert.False(Activo("TextoExplicacion"));
        Assert.Equal("milk", Texto("TextoNombreMenuPersonaje"));

        // Closing restores size 5 and height 0 and stays in Level2 without a reload, since the
        // character is unchanged.
        Tocar("BotonQuitarMenuPersonaje");
        Assert.Equal("", Hijo("CanvasMenuPersonaje", 2).GetComponent<Text>().text);
        Assert.False(Activo("Carrusel"));
        Assert.True(Hijo("CanvasVidas", 0).activeSelf);
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(0, Camera.main.transform.position.y, 3);
        Assert.Equal("Level2", EscenaActiva);

        // The explanation does not return, because the earlier tap cleared its stored flag.
        AbrirMenu();
        Assert.False(Activo("TextoExplicacion"));
    }

    [Fact]
    public void OtroPersonajeElegidoRecargaElNivelConEl()
    {
        Dm.AsignarPersonajeDesbloqueado(2);
        Dm.AsignarPersonajeComprado(2);
        Nivel(2);
        AbrirMenu();
        Tocar("Personaje2");
        Assert.Equal(2, Dm.DevuelvePersonaje());
        Assert.True(Hijo("Personaje2", 0, 1).activeSelf);
        Assert.False(Hijo("Personaje0", 0, 1).activeSelf);
        Tocar("BotonQuitarMenuPersonaje");
        Esperar(1.5f);
        // Two log lines are expected: one for the first load and one for the reload triggered by
        // closing with a different character.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(salida.ToString(), "scene: Level2").Count);
        Assert.True(Activo("Poo"));
        Assert.False(Activo("Milk"));
    }

    [Fact]
    public void ElCarruselEnseñaBloqueoPrecioOEleccionYCompra()
    {
        // Gum costs 200, so 300 coins leave 100. Buying also selects gum.
        Dm.SumarMonedas(300);
        Dm.AsignarPersonajeDesbloqueado(1);
        Nivel(2);
        AbrirMenu();
        Assert.Equal("selected", Elegir.text);
        Ver(1);
        Assert.Equal("gum", Texto("TextoNombreMenuPersonaje"));
        Assert.Equal("200", Precio);
        Tocar("BotonSeleccionarComprar");
        Assert.Equal(100, Dm.DevuelveMonedas());
        Assert.Equal(1, Dm.DevuelvePersonajeComprado(1));
        Assert.Equal(1, Dm.DevuelvePersonaje());
        Assert.True(Activo("Gum"));
        Assert.True(Hijo("Personaje1", 0, 1).activeSelf);
        Esperar(0.1f);
        Assert.Equal("selected", Elegir.text);

        Ver(0);
        Assert.Equal("select", Elegir.text);
        Tocar("BotonSeleccionarComprar");
        Assert.Equal(0, Dm.DevuelvePersonaje());
        Assert.True(Activo("Milk"));
    }

    [Fact]
    public void BloqueoYPrecioSegunElPersonaje()
    {
        // Characters 4 and 7 are unlocked but not bought, so they show prices. Pages 2 and 9 stay
        // locked and show days instead.
        Dm.AsignarPersonajeDesbloqueado(4);
        Dm.AsignarPersonajeDesbloqueado(7);
        Nivel(2);
        AbrirMenu();
        Ver(2);
        Assert.Equal("Day 10", Desbloqueo);
        Assert.False(Hijo("BotonSeleccionarComprar", 0).activeSelf);
        Ver(9);
        Assert.Equal("Day 35", Desbloqueo);
        Assert.Equal("burnt flesh", Texto("TextoNombreMenuPersonaje"));
        Ver(4);
        Assert.Equal("500", Precio);
        Ver(7);
        Assert.Equal("1000", Precio);
        // With no coins, the 1000 price cannot be paid, so the tap opens the shop and nothing is
        // bought or chosen.
        Tocar("BotonSeleccionarComprar");
        Assert.True(Activo("PanelTienda"));
        Assert.Equal(0, Dm.DevuelvePersonajeComprado(7));
        Assert.Equal(0, Dm.DevuelvePersonaje());
    }

    [Fact]
    public void ElDesbloqueoAlAzarAbreUnPersonajeYSubeElPrecio()
    {
        // Exactly the first random price. Afterwards the coins are 0 and the next price is 400.
        Dm.SumarMonedas(200);
        Nivel(2);
        AbrirMenu();
        Assert.Equal("200", Hijo("BotonDesbloquearAzar", 0, 2).GetComponent<Text>().text);
        Tocar("BotonDesbloquearAzar");
        Assert.Equal(0, Dm.DevuelveMonedas());
        int elegido = Dm.DevuelvePersonaje();
        Assert.InRange(elegido, 1, 9);
        Assert.Equal(1, Dm.DevuelvePersonajeDesbloqueado(elegido));
        Assert.Equal(elegido, UnityEngine.Object.FindObjectOfType<ScrollSnapRect>().GetNearestPage());
        Assert.True(Hijo("SeleccionPersonaje", elegido).activeSelf);
        Assert.Equal(400, Dm.DevuelvePrecioDesbloquearAzar());
        Assert.Equal("400", Hijo("BotonDesbloquearAzar", 0, 2).GetComponent<Text>().text);
    }

    [Fact]
    public void ElPrecioAlAzarVaDe200A1000YSinMonedasAbreLaTienda()
    {
        // 200+400+600+800+1000 spends all 3000 coins. The price rises by 200 per unlock and stays
        // at 1000.
        Dm.SumarMonedas(3000);
        Nivel(2);
        AbrirMenu();
        foreach (var precio in new[] { 400, 600, 800, 1000, 1000 })
        {
            Tocar("BotonDesbloquearAzar");
            Assert.Equal(precio, Dm.DevuelvePrecioDesbloquearAzar());
        }
        // The price label uses font size 26 once it shows four digits.
        Assert.Equal(26, Hijo("BotonDesbloquearAzar", 0, 2).GetComponent<Text>().fontSize);
        Assert.Equal(0, Dm.DevuelveMonedas());
        Tocar("BotonDesbloquearAzar");
        Assert.True(Activo("PanelTienda"));
        int desbloqueados = 0;
        // Only indices 1 to 9 are counted, so character 0 is excluded and five unlocks are
        // expected.
        for (int i = 1; i < 10; i++) desbloqueados += Dm.DevuelvePersonajeDesbloqueado(i);
        Assert.Equal(5, desbloqueados);
    }

    [Fact]
    public void ElVideoDelMenuDaUnPanelDeMonedasYSeBloquea()
    {
        Nivel(2);
        AbrirMenu();
        var canvas = Objeto("CanvasMenuPersonaje").transform;
        Assert.False(Hijo("BotonMonedasPubli", 1).activeSelf);
        Tocar("BotonMonedasPubli");
        // The tap adds a ninth child to the menu canvas, the coins panel at index 8, which must be
        // active.
        Assert.Equal(9, canvas.childCount);
        Assert.True(canvas.GetChild(8).gameObject.activeSelf);
        Assert.True(Hijo("BotonMonedasPubli", 1).activeSelf);
        // The lock time is stored as a parseable date string about 90 to 101 seconds ahead of now.
        Assert.InRange((DateTime.Parse(Dm.DevuelveTiempoBloqueoPubliMonedas()) - DateTime.Now).TotalSeconds, 90, 101);
        Esperar(0.5f);
        // The lock is still shown half a second later.
        Assert.True(Hijo("BotonMonedasPubli", 1).activeSelf);
    }
}
