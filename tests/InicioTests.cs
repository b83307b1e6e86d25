/*
 * Drives the first screens through the host, with Anfitrion as the player's finger and clock. The
 * tests check the Splash timing, the branch the Splash takes on the saved level, the
 * cross-promotion ad, the first-run language choice and the level menu.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Splash, anuncio cruzado, idioma, selector de niveles
public class InicioTests : Juego
{
    [Fact]
    public void ElSplashPresentaLosCreditosYLlevaALaIntroEnLaPrimeraPartida()
    {
        // The Juego constructor has already started the game once, so the first-run flag is set by
        // the time the test runs.
        Assert.Equal(1, PlayerPrefs.GetInt("primeraVez"));
        Assert.Equal(60, Application.targetFrameRate);
        // At 0.5 s the credits text is already faded in; at 3 s in total the first run has moved
        // on to MenuIntro.
        Esperar(0.5f);
        var texto = Objeto("TextoNombre1").GetComponent<Text>();
        Assert.Equal("Developed by", texto.text);
        Assert.True(texto.color.a > 0.5f);
        Esperar(2.5f);
        Assert.Equal("MenuIntro", EscenaActiva);
    }

    [Fact]
    public void ElSplashEligeSegunElNivelGuardado()
    {
        // A saved Level4 sends the Splash straight to MenuInicio, while a saved Level6 keeps it on
        // the Splash with the ad shown.
        Dm.AsignarLevel("Level4");
        Reabrir();
        Esperar(3);
        Assert.Equal("MenuInicio", EscenaActiva);

        Dm.AsignarLevel("Level6");
        Reabrir();
        Esperar(3);
        Assert.Equal("Splash", EscenaActiva);
        Assert.True(Activo("BotonIconoMountain"));
        var imagenes = Objeto("ImagenesAnuncio").transform;
        // The first image starts on top (order 3); after 2 s it drops to 1 and the second image
        // rises to 3.
        Assert.Equal(3, imagenes.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Esperar(2);
        Assert.Equal(1, imagenes.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(3, imagenes.GetChild(1).GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void ElAnuncioAbreLaTiendaDelOtroJuegoYAlCerrarloSigue()
    {
        Dm.AsignarLevel("Level8");
        Reabrir();
        Esperar(3);
        Tocar("BotonIconoMountain");
        // The Application.OpenURL stub records each URL in Motor.Urls rather than opening it.
        Assert.Contains("market://details?id=com.examplestudio.MountainClimber", Motor.Urls);
        // A press released off the button does not count as a tap, so the Splash stays.
        Anfitrion.Tocar("BotonCerrarAnuncio", fuera: true);
        Assert.Equal("Splash", EscenaActiva);
        Tocar("BotonCerrarAnuncio");
        Assert.Equal("MenuInicio", EscenaActiva);
        Assert.False(Activo("BotonIconoMountain"));
    }

    [Fact]
    public void ElIdiomaDelSistemaSeGuardaLaPrimeraVezYTraduceElJuego()
    {
        var cultura = CultureInfo.CurrentCulture;
        try
        {
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            // Deleting the data folder makes the restart a first run, so the language is read from
            // the es-ES culture and saved as 1.
            Directory.Delete(datos, true); // instalada de nuevo: primera vez
            Reabrir();
            Assert.Equal(1, PlayerPrefs.GetInt("idioma"));
            Nivel(2);
            Assert.Equal("Jugar", Texto("TextoBoton"));
            Assert.Equal("Día 2", Texto("TextoLevel"));

            // Changing the pref alone retranslates the level on its next load; 3 gives the German
            // text.
            PlayerPrefs.SetInt("idioma", 3);
            Nivel(2);
            Assert.Equal("Tag 2", Texto("TextoLevel"));
        }
        finally { CultureInfo.CurrentCulture = cultura; }
    }

    [Fact]
    public void ElMenuDeNivelesCargaElNivelElegido()
    {
        Anfitrion.Escena("MenuInicio");
        // A press released off BotonLevel3 leaves the menu, so only BotonLevel7 loads a level.
        Anfitrion.Tocar("BotonLevel3", fuera: true);
        Assert.Equal("MenuInicio", EscenaActiva);
        Tocar("BotonLevel7");
        Assert.Equal("Level7", EscenaActiva);
        Assert.Equal(7, Object.FindObjectOfType<GameControl>().index);
    }
}
