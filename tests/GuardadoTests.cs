/*
 * Each test starts from a fresh world with its own temporary data folder, set up by Juego. The
 * tests then call Reabrir, which starts the game again on that same folder, so only what was
 * written to disk can reach the new DataManager.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

// Todo cambio del DataManager se escribe en save.dat y se lee al arrancar; otro tipo en el archivo se rechaza
public class GuardadoTests : Juego
{
    /// <summary>
    /// Every setter is called once before the restart, so a field that is not written out shows up
    /// as its default after Reabrir.
    /// </summary>
    [Fact]
    public void LosDatosSobrevivenAReabrirElJuego()
    {
        var dm = Dm;
        dm.AsignarVidas(3);
        dm.SumarMonedas(250);
        dm.AsignarLevel("Level7");
        dm.AsignarPersonajeDesbloqueado(4);
        dm.AsignarPersonajeComprado(4);
        dm.AsignarTipoPersonaje(4);
        dm.AsignarVidasInfinitas(true);
        dm.AsignarTiempoPremio("premio");
        dm.AsignarTiempoBloqueoPubliMonedas("video");
        dm.AsignarTiempoSinVidas("vidas");
        dm.AsignarNotificacionMenuPersonaje(true);
        dm.AsignarExplicacionMenuPersonaje(true);
        dm.AsignarTutorialMostrado(true);
        dm.AsignarRateMostrado(true);

        Reabrir();

        dm = Dm;
        Assert.Equal(3, dm.DevuelveVidas());
        Assert.Equal(250, dm.DevuelveMonedas());
        Assert.Equal("Level7", dm.DevuelveLevel());
        // The per-character setters take an index, and the getters give 1 for a marked index.
        Assert.Equal(1, dm.DevuelvePersonajeDesbloqueado(4));
        Assert.Equal(1, dm.DevuelvePersonajeComprado(4));
        // Index 3 is checked to prove that only the index that was set, 4, was marked.
        Assert.Equal(0, dm.DevuelvePersonajeComprado(3));
        Assert.Equal(4, dm.DevuelvePersonaje());
        Assert.True(dm.DevuelveVidasInfinitas());
        Assert.Equal("premio", dm.DevuelveTiempoPremio());
        Assert.Equal("video", dm.DevuelveTiempoBloqueoPubliMonedas());
        Assert.Equal("vidas", dm.DevuelveTiempoSinVidas());
        Assert.True(dm.DevuelveNotificacionMenuPersonaje());
        Assert.True(dm.DevuelveExplicacionMenuPersonaje());
        Assert.True(dm.DevuelveTutorialMostrado());
        Assert.True(dm.DevuelveRateMostrado());
    }

    [Fact]
    public void UnArchivoConOtroTipoSeRechaza()
    {
        // A List<string> is serialized where the loader expects GameData, so reading the file
        // fails on its type.
        using (var f = File.Create(Path.Combine(datos, "save.dat")))
            new BinaryFormatter().Serialize(f, new System.Collections.Generic.List<string> { "no es GameData" });

        Reabrir();

        // Exactly one SerializationException is recorded, and the game still starts with the
        // default of 6 lives.
        Assert.IsType<SerializationException>(Assert.Single(Motor.Excepciones));
        Assert.Equal(6, Dm.DevuelveVidas());
        // Cleared because Juego.Dispose asserts that Motor.Excepciones is empty.
        Motor.Excepciones.Clear();
    }
}
