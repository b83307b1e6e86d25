/*
 * Plays levels and checks a run from jump to finish: jumping and landing, the tutorial, death with
 * reload or a continue offer, the rising price of continuing with coins, the star, assisted mode
 * and the level-complete screen with its rewards. Saltar and Morir wrap a tap or a forced contact
 * plus the wait each step needs. Cargas counts scene loads in the captured output, which tells a
 * fresh reload apart from a revive at the checkpoint. Persisted values read from Dm, such as
 * attempts, revive price, coins, level and unlocks, are checked before and after each step.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Salto, tutorial, muerte, continuar, estrella, modo asistido, nivel completado
public class PartidaTests : Juego
{
    /// <summary>
    /// Taps once, then waits 0.25 s by default so the jump has time to take effect.
    /// </summary>
    static void Saltar(float espera = 0.25f)
    {
        Anfitrion.Toque();
        Esperar(espera);
    }
    /// <summary>
    /// Forces a contact with the given tag, requires it to hit, then waits 1.6 s, which is long
    /// enough for the continue offer to appear (see the death test).
    /// </summary>
    static void Morir(string etiqueta = "Enemigo")
    {
        Assert.True(Anfitrion.Golpe(etiqueta));
        Esperar(1.6f);
    }
    /// <summary>
    /// Counts "scene: name" entries in the output. The trailing \b keeps "Level2" from also
    /// matching "Level20", because 2 and 0 are both word characters and have no boundary between
    /// them.
    /// </summary>
    int Cargas(string escena) => System.Text.RegularExpressions.Regex.Matches(salida.ToString(), "scene: " + escena + "\\b").Count;
    static Transform PlayerT => Player.transform;

    [Fact]
    public void ElToqueHaceSaltarYElSueloLoRecoge()
    {
        Jugar(2);
        // At the start the player sits at the start height. After 0.1 s of a jump, it is more than
        // 0.3 above that height and still rising.
        Assert.Equal(Escenas.AlturaInicio, PlayerT.position.y, 3);
        Saltar(0.1f);
        Assert.True(PlayerT.position.y > Escenas.AlturaInicio + 0.3f);
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.Equal(1, Player.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(0, Objeto("PlayerGround").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("salto3", Player.GetComponent<AudioSource>().clip.name);
        // Landing sets grounded, shows the landing sprite and triggers CaeSuelo.
        Anfitrion.Golpe("Suelo");
        Assert.True(Player.DevuelveGrounded());
        Assert.Equal(1, Objeto("PlayerGround").GetComponent<SpriteRenderer>().color.a);
        Assert.True(Objeto("PlayerGround").GetComponent<Animator>().GetBool("CaeSuelo"));
    }

    [Fact]
    public void EnPausaElToqueNoHaceNadaYElSonidoDependeDelPersonaje()
    {
        Nivel(2);
        // Before start, a tap leaves the player at the start height.
        Saltar();
        Assert.Equal(Escenas.AlturaInicio, PlayerT.position.y, 3);
        // Character 5 jumps with "salto1" and character 9 with "salto2". The default character
        // uses "salto3".
        foreach (var (personaje, clip) in new[] { (5, "salto1"), (9, "salto2") })
        {
            Dm.AsignarTipoPersonaje(personaje);
            Jugar(2);
            Saltar(0.1f);
            Assert.Equal(clip, Player.GetComponent<AudioSource>().clip.name);
        }
    }

    [Fact]
    public void ElTutorialCuentaOchoFrasesYLuegoEmpiezaElNivel()
    {
        Nivel(1, 1.6f);
        Assert.True(Activo("GloboTutorial"));
        Assert.True(Player.DevuelvePausado());
        Esperar(2.5f);
        Assert.Equal(LocalizationGame.tutorialFrase1, Texto("GloboTutorial"));
        Esperar(2);
        Assert.True(Activo("Mano"));
        string[] frases = { LocalizationGame.tutorialFrase2, LocalizationGame.tutorialFrase3, LocalizationGame.tutorialFrase4, LocalizationGame.tutorialFrase5,
                            LocalizationGame.tutorialFrase6, LocalizationGame.tutorialFrase7, LocalizationGame.tutorialFrase8 };
        foreach (var frase in frases)
        {
            // Each phrase needs two taps: the first does not yet show it and the second does.
            // Seven phrases follow the first, and one more tap closes the balloon.
            Tocar("GloboTutorial");
            Assert.NotEqual(frase, Texto("GloboTutorial"));
            Tocar("GloboTutorial");
            Assert.Equal(frase, Texto("GloboTutorial"));
        }
        Tocar("GloboTutorial");
        Assert.False(Activo("GloboTutorial"));
        // Finishing the tutorial saves its flag, unpauses the player and sets TutorialTerminado.
        // The hand hint then appears until the next jump.
        Assert.True(Dm.DevuelveTutorialMostrado());
        Assert.False(Player.DevuelvePausado());
        Assert.True(Objeto("PlayerGround").GetComponent<Animator>().GetBool("TutorialTerminado"));
        Esperar(2.5f);
        Assert.True(Hijo("ManoTutorialPlayerGround", 0).activeSelf);
        Saltar();
        Assert.False(Hijo("ManoTutorialPlayerGround", 0).activeSelf);
        Reabrir();
        Assert.True(Dm.DevuelveTutorialMostrado());
    }

    [Fact]
    public void ConElTutorialVistoElNivelEmpiezaSolo()
    {
        // With the tutorial already seen, level 1 skips the level card and starts unpaused with no
        // balloon.
        Dm.AsignarTutorialMostrado(true);
        Nivel(1, 0.4f);
        Assert.False(Activo("CanvasMostrarLevel"));
        Assert.False(Player.DevuelvePausado());
        Esperar(2);
        Assert.False(Activo("GloboTutorial"));
    }

    [Fact]
    public void AlMorirTrasUnCheckpointSeOfreceContinuar()
    {
        Jugar(2);
        Saltar();
        Assert.True(Anfitrion.Golpe("Enemigo"));
        Assert.True(Player.DevuelveMuerto());
        Assert.True(Dm.DevuelveMuerto());
        // Death attaches a death particle instance to the player.
        Assert.Contains(Enumerable.Range(0, PlayerT.childCount), i => PlayerT.GetChild(i).name == "ParticulasMuerte(Clone)");
        Esperar(0.04f);
        // The camera zooms in: its orthographic size drops below 5 shortly after death.
        Assert.True(Camera.main.orthographicSize < 5);
        Esperar(1.6f);
        Assert.True(Activo("OfertaVideo"));
        Assert.True(Activo("FondoContinuar"));
        Assert.False(Activo("OfertaMonedas"));
        // After a jump, death offers a video continue rather than reloading, so the scene has
        // loaded only once. A pipe touched while dead does not complete the level.
        Assert.Equal(1, Cargas("Level2"));
        Anfitrion.Golpe("Tuberia");
        Assert.False(Player.DevuelveNivelCompletado());
    }

    [Fact]
    public void AlMorirSinCheckpointSeRecargaYSinVideoSeOfrecenMonedas()
    {
        Jugar(2);
        Morir();
        // Dying without a jump reloads the level, so the scene has loaded twice.
        Assert.Equal(2, Cargas("Level2"));

        Reabrir();
        // With no videos, the death offer switches from the video continue to the coin continue.
        RewardBasedVideoAd.SinVideos = true;
        Jugar(3);
        Saltar();
        Morir();
        Assert.True(Activo("OfertaMonedas"));
        Assert.False(Activo("OfertaVideo"));
    }

    [Fact]
    public void InvencibleSoloMuereEnLosLimites()
    {
        Jugar(2);
        Anfitrion.Golpe("Estrella");
        // While invincible, none of these four tags kills; only Limites does.
        foreach (var etiqueta in new[] { "Enemigo", "Platform", "EnemigoDisparo", "EnemigoJefe" })
        {
            Anfitrion.Golpe(etiqueta);
            Assert.False(Player.DevuelveMuerto(), etiqueta);
        }
        Anfitrion.Golpe("Limites");
        Assert.True(Player.DevuelveMuerto());
    }

    [Fact]
    public void ContinuarConMonedasRevivenEnElCheckpoint()
    {
        Dm.SumarMonedas(250);
        Jugar(2);
        Saltar();
        Morir();
        // The first continue costs 100, shown at child path 2, 0, 1 of the video offer.
        Assert.Equal("100", Hijo("OfertaVideo", 2, 0, 1).GetComponent<Text>().text);
        Tocar("BotonContinuarMonedas");
        Esperar(0.2f);
        Assert.Equal(2, Cargas("Level2"));
        // Paying 100 from 250 leaves 150 and raises the next price to 200. Attempts rise to 2.
        Assert.Equal(150, Dm.DevuelveMonedas());
        Assert.Equal(200, Dm.DevuelvePrecioRevivirMonedas());
        Assert.Equal(2, Dm.DevuelveIntentos());
        // The player comes back at the checkpoint height -1 and stays there for the first 0.6 s,
        // with no title or loading panel.
        Assert.Equal(-1, PlayerT.position.y, 3);
        Assert.False(Activo("Titulo"));
        Assert.False(Activo("PanelCargando"));
        Esperar(0.6f);
        Assert.False(Player.DevuelvePausado());
        Assert.Equal(-1, PlayerT.position.y, 3);

        Saltar();
        Morir();
        Assert.True(Activo("OfertaMonedas"));
        // The next offer shows the raised price of 200.
        Assert.Equal("200", Hijo("OfertaMonedas", 0, 0, 1).GetComponent<Text>().text);
    }

    [Fact]
    public void ElPrecioDeContinuarSubeHasta500YSinMonedasAbreLaTienda()
    {
        Dm.SumarMonedas(1500);
        Jugar(2);
        // The paid prices are 100, 200, 300, 400 and 500, which add up to exactly the 1500 coins.
        // After each payment the next price is 200, 300, 400, 500, then stays at 500 once capped.
        foreach (var precio in new[] { 200, 300, 400, 500, 500 })
        {
            Saltar();
            Morir();
            Tocar("BotonContinuarMonedas");
            Esperar(1);
            Assert.Equal(precio, Dm.DevuelvePrecioRevivirMonedas());
        }
        Assert.Equal(0, Dm.DevuelveMonedas());
        Saltar();
        Morir();
        Tocar("BotonContinuarMonedas");
        Esperar(0.5f);
        // With 0 coins, the coin continue opens the store. Attempts read 6: the first plus the
        // five continues.
        Assert.True(Activo("PanelTienda"));
        Assert.True(Activo("OfertaMonedas"));
        Assert.Equal(6, Dm.DevuelveIntentos());
    }

    [Fact]
    public void ContinuarConVideoReviveEnElCheckpoint()
    {
        Jugar(2);
        Saltar();
        Morir();
        // el video ya no está: el toque no hace nada y el botón sigue sirviendo cuando llega otro
        RewardBasedVideoAd.SinVideos = true;
        // With no video loaded, showing one and tapping the button do nothing: there is no reload
        // and the icon stays white.
        UnityEngine.Object.FindObjectOfType<AdsScript>().ShowRewardBasedVideo(0);
        Tocar("BotonContinuarVideoPubli");
        Assert.Equal(1, Cargas("Level2"));
        Assert.Equal(Color.white, Hijo("BotonContinuarVideoPubli", 0).GetComponent<Image>().color);
        RewardBasedVideoAd.SinVideos = false;
        // A newly requested video makes the same button revive at the checkpoint, which counts one
        // reload and raises attempts to 2.
        UnityEngine.Object.FindObjectOfType<AdsScript>().RequestRewardBasedVideo();
        Esperar(0.04f);
        Tocar("BotonContinuarVideoPubli");
        Esperar(0.2f);
        Assert.Equal(2, Cargas("Level2"));
        Assert.Equal(2, Dm.DevuelveIntentos());
        Assert.Equal(-1, PlayerT.position.y, 3);
    }

    [Fact]
    public void NoGraciasSumaUnIntentoYReiniciaElPrecio()
    {
        // Adding 100 raises the price from 100 to 200. Declining resets it to 100, reloads the
        // level, adds an attempt and puts the player back at the start height.
        Dm.SumarPrecioRevivirMonedas(100);
        Jugar(2);
        Saltar();
        Morir();
        Tocar("BotonNoContinuar");
        Esperar(0.2f);
        Assert.Equal(2, Cargas("Level2"));
        Assert.Equal(2, Dm.DevuelveIntentos());
        Assert.Equal(100, Dm.DevuelvePrecioRevivirMonedas());
        Assert.Equal(Escenas.AlturaInicio, PlayerT.position.y, 3);
    }

    [Fact]
    public void LaEstrellaLlevaAlJugadorInvencibleUnSegundo()
    {
        Jugar(2);
        Anfitrion.Golpe("Estrella");
        // While carried by the star, the player is invincible with gravity 0. The star use is
        // recorded at index 1 for level 2.
        Assert.True(Player.DevuelveInvencible());
        Assert.Equal(0, Player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(1, Dm.DevuelveEstrellaUsadaNivel(1));
        Assert.False(Activo("Aura"));
        Assert.True(Activo("EstrellaUsada1"));
        Assert.Equal(Vector3.zero, Objeto("ColliderEstrella").transform.localPosition);
        Esperar(0.5f);
        // The star rides 0.64 below the player. By 1.1 s it is gone and gravity is back to 3, but
        // invincibility lasts about another second before ending with the sprite fully opaque.
        Assert.Equal(PlayerT.position.y - 0.64f, Objeto("Estrella").transform.position.y, 2);
        Esperar(0.6f);
        Assert.False(Activo("Estrella"));
        Assert.Equal(3, Player.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(Player.DevuelveInvencible());
        Esperar(1.1f);
        Assert.False(Player.DevuelveInvencible());
        Assert.Equal(1, Player.GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void LaEstrellaSeQuitaSegunNivelIntentosYUso()
    {
        // Level 3 shows the star only from the second attempt, and AsignaEstrellaUsada(2) hides it
        // there. Level 2 recorded its use at index 1, so the index is the level number minus 1.
        Nivel(3);
        Assert.False(Activo("Estrella"));
        Dm.SumarIntentos(1);
        Nivel(3);
        Assert.True(Activo("Estrella"));
        Dm.AsignaEstrellaUsada(2);
        Nivel(3);
        Assert.False(Activo("Estrella"));
        // Level 9 needs more attempts: hidden at 2, shown at 5. Assisted mode hides it again.
        Nivel(9);
        Assert.False(Activo("Estrella"));
        Dm.SumarIntentos(3);
        Nivel(9);
        Assert.True(Activo("Estrella"));
        Dm.AsignarModoAsistido(true);
        Nivel(9);
        Assert.False(Activo("Estrella"));
    }

    [Fact]
    public void ElModoAsistidoSeOfreceTras25IntentosYHaceInvencible()
    {
        // Attempts start at 1, so adding 24 makes 25, which still hides the help button. The 26th
        // attempt shows it.
        Dm.SumarIntentos(24);
        Nivel(2);
        Assert.False(Activo("BotonModoAsistido"));
        Dm.SumarIntentos(1);
        Nivel(2);
        Assert.Equal("Help", Texto("TextoAyuda"));
        Tocar("BotonModoAsistido");
        Assert.Equal("Are you stuck?", Texto("TextoGuia1"));
        Tocar("BotonCerrarModoAsistido");
        Assert.False(Activo("PanelModoAsistido"));
        Assert.True(Activo("BotonModoAsistido"));
        Tocar("BotonModoAsistido");
        Tocar("BotonActivarModoAsistido");
        Assert.False(Activo("PanelModoAsistido"));
        Assert.False(Activo("BotonModoAsistido"));
        Assert.True(Player.DevuelveInvencible());
        Assert.True(Dm.DevuelveModoAsistido());
        // Activating assisted mode hides the button and panel, makes the player invincible and
        // attaches an assisted particle instance.
        Assert.Contains(Enumerable.Range(0, PlayerT.childCount), i => PlayerT.GetChild(i).name == "ParticulasAsistido(Clone)");
        // la estrella sigue en el nivel: al acabar su viaje el modo asistido mantiene al jugador invencible
        Tocar("BotonEmpezarPartida");
        Anfitrion.Golpe("Estrella");
        Esperar(2.5f);
        Assert.True(Player.DevuelveInvencible());
    }

    [Fact]
    public void AlLlegarALaTuberiaSeCompletaElNivelConRecompensa()
    {
        Jugar(4);
        Anfitrion.Golpe("Tuberia");
        Assert.True(Player.DevuelveNivelCompletado());
        // Touching the pipe completes the level: the player sprite hides and progress reads
        // "100%".
        Assert.Equal(0, Player.GetComponent<SpriteRenderer>().color.a);
        Assert.Equal("100%", Texto("TextoRecorrido"));
        Esperar(0.6f);
        Assert.Equal("personaje0", Objeto("PlayerPasando").GetComponent<SpriteRenderer>().sprite.name);
        // Finishing level 4 saves Level5 as the current level, unlocks character 1 and raises the
        // character menu notification.
        Assert.Equal("Level5", Dm.DevuelveLevel());
        Assert.Equal(1, Dm.DevuelvePersonajeDesbloqueado(1));
        Assert.True(Dm.DevuelveNotificacionMenuPersonaje());
        Esperar(4);
        Assert.Equal("Complete!", Texto("TextoComplete"));
        Assert.Equal("Day 4", Texto("TextoDia"));
        Assert.Equal("Attemps: 1", Texto("TextoIntentos"));
        // The results screen reports attempt 1 and a reward of 100 coins, which are added to the
        // total.
        Assert.Equal("+ 100", Texto("CantidadRewards"));
        Assert.Equal(100, Dm.DevuelveMonedas());
        Assert.True(Activo("BotonSiguiente"));
        Assert.True(Activo("BotonVideoX2"));
    }

    [Fact]
    public void SoloCiertosNivelesDesbloqueanYElModoAsistidoNoDaMonedas()
    {
        Dm.AsignarModoAsistido(true);
        Jugar(5);
        Anfitrion.Golpe("Tuberia");
        Esperar(5);
        Assert.Equal("Level6", Dm.DevuelveLevel());
        // The unlock digits for characters 0 to 9 read "1000000000", so finishing level 5 unlocks
        // nothing new.
        Assert.Equal("1000000000", string.Concat(Enumerable.Range(0, 10).Select(Dm.DevuelvePersonajeDesbloqueado)));
        Assert.False(Dm.DevuelveNotificacionMenuPersonaje());
        // In assisted mode the reward is 0 coins, shown as "+ 0".
        Assert.Equal(0, Dm.DevuelveMonedas());
        Assert.Equal("+ 0", Texto("CantidadRewards"));
    }

    [Fact]
    public void ElVideoX2DaOtroPanelDeMonedas()
    {
        Jugar(2);
        Anfitrion.Golpe("Tuberia");
        Esperar(5);
        // Watching the x2 video opens a second claim panel, taking the coins from 100 to 200.
        Tocar("BotonVideoX2");
        Assert.True(Activo("PanelRecompensa"));
        Tocar("BotonReclamarMonedas");
        Esperar(1.5f);
        Assert.Equal(200, Dm.DevuelveMonedas());
    }

    [Fact]
    public void SinVideoElBotonX2SaleGrisYPideUno()
    {
        RewardBasedVideoAd.SinVideos = true;
        Jugar(2);
        Anfitrion.Golpe("Tuberia");
        Esperar(5);
        // Without a video, the x2 icon is tinted grey with a red channel of 100/255. Tapping it
        // opens no panel, and the tint returns to 1 once a video is requested.
        Assert.Equal(0.3921569f, Hijo("BotonVideoX2", 0).GetComponent<Image>().color.r, 4);
        Tocar("BotonVideoX2");
        Assert.False(Activo("PanelRecompensa"));
        RewardBasedVideoAd.SinVideos = false;
        UnityEngine.Object.FindObjectOfType<AdsScript>().RequestRewardBasedVideo();
        Esperar(0.1f);
        Assert.Equal(1, Hijo("BotonVideoX2", 0).GetComponent<Image>().color.r);
    }

    [Fact]
    public void SiguienteReiniciaIntentosPrecioYModoAsistido()
    {
        Dm.SumarIntentos(3);
        Dm.SumarPrecioRevivirMonedas(100);
        Dm.AsignarModoAsistido(true);
        Jugar(3);
        Anfitrion.Golpe("Tuberia");
        Esperar(5);
        Tocar("BotonSiguiente");
        Esperar(0.1f);
        // Moving on from level 3 loads Level4 and resets attempts to 1, the revive price to 100
        // and assisted mode to off.
        Assert.Equal("Level4", EscenaActiva);
        Assert.Equal(1, Dm.DevuelveIntentos());
        Assert.Equal(100, Dm.DevuelvePrecioRevivirMonedas());
        Assert.False(Dm.DevuelveModoAsistido());
    }

    [Fact]
    public void VolverAlMenuReiniciaIntentosYPrecio()
    {
        Dm.SumarIntentos(3);
        Dm.SumarPrecioRevivirMonedas(100);
        Jugar(2);
        Anfitrion.Golpe("Tuberia");
        Esperar(5);
        // Returning to the menu resets attempts and the revive price the same way as moving on.
        Tocar("BotonVolverMenu");
        Assert.Equal("MenuInicio", EscenaActiva);
        Assert.Equal(1, Dm.DevuelveIntentos());
        Assert.Equal(100, Dm.DevuelvePrecioRevivirMonedas());
    }
}
