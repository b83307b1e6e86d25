/*
 * Drives the loaded game through its menu screens and checks what each step shows and stores: the
 * level intro, the start button and lives, the coin and life counters, the timed reward, the
 * store, the options panels and the rating prompt. Each test opens a level, taps named objects,
 * waits and then reads scene objects, persisted values from Dm and captured output in salida. Some
 * tests set a static switch first, such as TiendaSimulada.Pagado or RewardBasedVideoAd.SinVideos,
 * to pick how purchases or videos behave. Reabrir followed by fresh reads checks which values
 * persist.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// Inicio del nivel, botón empezar, contadores, premio, tienda, opciones, valorar
public class MenuTests : Juego
{
    /// <summary>
    /// Returns how many seconds remain until a stored time string. DateTime.Parse uses the current
    /// culture, so the string must have been written under the same culture. Callers compare the
    /// result against ranges such as 3500 to 3601 that leave room for time spent in the test.
    /// </summary>
    static double SegundosHasta(string fecha) => (DateTime.Parse(fecha) - DateTime.Now).TotalSeconds;

    [Fact]
    public void ElNivelEmpiezaConElJugadorEnPausaYMuestraElDia()
    {
        // The loading panel must be visible at 0.1 s and gone by 0.3 s, and the player stays
        // paused throughout the intro.
        Anfitrion.Escena("Level4");
        Esperar(0.1f);
        Assert.True(Activo("PanelCargando"));
        Assert.True(Player.DevuelvePausado());
        Esperar(0.2f);
        Assert.False(Activo("PanelCargando"));
        Assert.Equal("Day 4", Texto("TextoLevel"));
        Assert.True(Hijo("TransicionInicio", 0).activeSelf);
        Assert.True(Objeto("AudioEscenario").GetComponent<AudioSource>().isPlaying);
        Esperar(1.2f);
        // Parsing with CurrentCulture matches whichever decimal separator the timer label was
        // formatted with.
        Assert.True(float.Parse(Texto("TextoTiempo"), System.Globalization.CultureInfo.CurrentCulture) > 0);
        Assert.Equal("0%", Texto("TextoRecorrido"));
        Assert.True(Player.DevuelvePausado());

        // un contador de recorrido que empieza sin player lo encuentra luego y cuenta
        var seleccion = Objeto("SeleccionPersonaje");
        // The character selection is switched off so the new counter starts with no player to
        // find. It is switched back on once the counter is already running.
        seleccion.SetActive(false);
        var recorrido = new GameObject("Recorrido2");
        new GameObject("TextoRecorrido2").AddComponent<Text>().transform.SetParent(recorrido.transform);
        recorrido.AddComponent<RecorridoController>();
        Esperar(0.2f);
        seleccion.SetActive(true);
        Player.transform.position = new Vector3(0, 5, 0);
        Esperar(0.15f);
        // The pattern requires a positive whole percentage with no leading zero, so a counter
        // stuck at "0%" fails.
        Assert.Matches("^[1-9][0-9]*%$", recorrido.transform.GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void ElBotonEmpezarQuitaUnaVidaYArrancaLaPartida()
    {
        // A fresh profile shows "6" lives (see the counters test), so one tap on start leaves 5.
        Nivel(2);
        Tocar("BotonEmpezarPartida");
        Esperar(0.3f);
        Assert.Equal(5, Dm.DevuelveVidas());
        Assert.Equal("5", Hijo("CanvasVidas", 0).GetComponent<Text>().text);
        Assert.False(Activo("Titulo"));
        Assert.False(Activo("ContadorMonedas"));
        // An x position of at least 700 means the level title has slid off to the right.
        Assert.True(((RectTransform)Objeto("TextoLevel").transform).anchoredPosition.x >= 700);
        Assert.False(Player.DevuelvePausado());
        // The spent life is still missing after reopening, so the count is persisted rather than
        // only held in the scene.
        Reabrir();
        Assert.Equal(5, Dm.DevuelveVidas());
    }

    [Fact]
    public void LasVidasDecidenComoEmpieza()
    {
        Dm.AsignarVidas(4);
        Nivel(2);
        // A tap flagged fuera does not start the game: lives stay at 4 and the title stays up.
        Anfitrion.Tocar("BotonEmpezarPartida", fuera: true);
        Assert.Equal(4, Dm.DevuelveVidas());
        Assert.True(Activo("Titulo"));
        Tocar("BotonEmpezarPartida");
        Assert.Equal(3, Dm.DevuelveVidas());
        // Spending a life from 4 leaves 3 and starts a refill timer about one hour away, which is
        // 3600 s minus the time the test has taken.
        Assert.InRange(SegundosHasta(Dm.DevuelveTiempoSinVidas()), 3500, 3601);

        // With no lives left, start shows the no-lives message, makes the first heart glow and
        // leaves the player paused.
        Dm.AsignarVidas(0);
        Nivel(2);
        Tocar("BotonEmpezarPartida");
        Assert.True(Activo("TextoSinVidas"));
        Assert.True(Objeto("Corazon0").GetComponent<Animator>().GetBool("Brillar"));
        Assert.True(Activo("Titulo"));
        Assert.True(Player.DevuelvePausado());

        // Infinite lives let the game start while the count stays at 0; nothing is subtracted.
        Dm.AsignarVidasInfinitas(true);
        Nivel(2);
        Tocar("BotonEmpezarPartida");
        Esperar(0.2f);
        Assert.Equal(0, Dm.DevuelveVidas());
        Assert.False(Player.DevuelvePausado());
    }

    [Fact]
    public void LosContadoresMuestranMonedasYVidas()
    {
        Nivel(2);
        Assert.Equal("0", Texto("ContadorMonedas"));
        Assert.Equal("6", Texto("PanelVidas"));
        Dm.SumarMonedas(40);
        Esperar(0.1f);
        Assert.Equal("40", Texto("ContadorMonedas"));
    }

    [Fact]
    public void ElPremioDaCienMonedasYSeBloqueaDiezMinutos()
    {
        // The longer wait lets the reward label reach its ready state before it is read.
        Nivel(2, 1.2f);
        Assert.Contains("<color=#00ffffff>y</color>", Texto("TextoPremio"));
        Tocar("BotonMenuPremio");
        var premio = Objeto("Premio").transform;
        // Opening the reward adds a second child under Premio that holds the claim panel. Claiming
        // later destroys that child, which brings the count back to 1.
        Assert.Equal(2, premio.childCount);
        Assert.True(premio.GetChild(1).gameObject.activeSelf);
        Assert.Equal("<color=#ff005e>10 min left</color>", Texto("TextoPremio"));
        // The reward locks for ten minutes: 600 s minus the elapsed time, so the check accepts 590
        // to 601.
        Assert.InRange(SegundosHasta(Dm.DevuelveTiempoPremio()), 590, 601);
        Tocar("BotonReclamarMonedas");
        Esperar(1.5f);
        Assert.Equal(100, Dm.DevuelveMonedas());
        Assert.Equal("100", Texto("ContadorMonedas"));
        Assert.Equal(1, premio.childCount);
    }

    [Fact]
    public void ElPremioBloqueadoCuentaLosMinutosYNoSeDa()
    {
        // With idioma set to 1 and 290 s left, the label reads "5 min" with no suffix. 290 s is
        // about 4.8 min, so the minute count is not truncated down to 4.
        PlayerPrefs.SetInt("idioma", 1);
        Dm.AsignarTiempoPremio(DateTime.Now.AddSeconds(290).ToString());
        Nivel(2);
        Assert.Equal("<color=#ff005e>5 min</color>", Texto("TextoPremio"));
        Tocar("BotonMenuPremio");
        // While the reward is locked, tapping it adds no claim panel.
        Assert.Equal(1, Objeto("Premio").transform.childCount);
    }

    [Fact]
    public void LaTiendaSeAbreConLasMonedasYSeCierra()
    {
        Dm.SumarMonedas(70);
        Nivel(2);
        Tocar("BotonMenuTienda");
        Assert.True(Activo("PanelTienda"));
        Assert.Equal("70", Texto("MonedasTienda"));
        Assert.Equal("Lives & Coins", Texto("TextoTienda"));
        // Opening the store also makes the first heart glow.
        Assert.True(Objeto("Corazon0").GetComponent<Animator>().GetBool("Brillar"));
        Tocar("BotonCerrarTienda");
        Assert.False(Activo("PanelTienda"));
        Assert.False(Activo("ContadorTienda"));
    }

    [Fact]
    public void UnaCompraNoPagadaNoDaNada()
    {
        Nivel(2);
        // The purchasing layer logs its own results to the captured output, so these strings are
        // read from salida.
        Assert.Contains("log: OnInitialized: PASS", salida.ToString());
        Tocar("BotonMenuTienda");
        Tocar("BotonTiendaMonedas2000");
        // By default a purchase is declined. The loading background must be hidden again and no
        // coins may arrive, even after waiting.
        Assert.Contains("PurchaseFailureReason: PaymentDeclined", salida.ToString());
        Assert.False(Activo("FondoCargandoCompra"));
        Esperar(2.5f);
        Assert.Equal(0, Dm.DevuelveMonedas());
        Tocar("BotonTiendaVidasInfinitas");
        Assert.False(Dm.DevuelveVidasInfinitas());
    }

    [Fact]
    public void UnaCompraPagadaDaLasMonedasOLasVidasInfinitas()
    {
        Nivel(2);
        // With Pagado set, the following purchases succeed.
        TiendaSimulada.Pagado = true;
        // con la tienda cerrada (una compra pendiente entregada al arrancar) no se da: queda pendiente, no se pierde
        var pendiente = new PurchaseEventArgs { purchasedProduct = new Product { definition = new ProductDefinition { id = Purchaser.kProductIDCoins1 } } };
        Assert.Equal(PurchaseProcessingResult.Pending, UnityEngine.Object.FindObjectOfType<Purchaser>().ProcessPurchase(pendiente));
        Assert.Equal(0, Dm.DevuelveMonedas());
        Tocar("BotonMenuTienda");
        Tocar("BotonTiendaMonedas7000");
        // A successful purchase shows Compradas7000 at once and hides it within four seconds,
        // while the coins land in both Dm and the store label.
        Assert.True(Activo("Compradas7000"));
        Assert.False(Activo("FondoCargandoCompra"));
        Esperar(4);
        Assert.False(Activo("Compradas7000"));
        Assert.Equal(7000, Dm.DevuelveMonedas());
        Assert.Equal("7000", Texto("MonedasTienda"));

        Tocar("BotonTiendaVidasInfinitas");
        Assert.True(Dm.DevuelveVidasInfinitas());
        Assert.False(Hijo("CanvasVidas", 0).activeSelf);
        // After infinite lives are bought, the lives counter hides and the button caption at child
        // path 0, 4 reads "Bought".
        Assert.Equal("Bought", Hijo("BotonTiendaVidasInfinitas", 0, 4).GetComponent<Text>().text);
        Assert.True(Activo("CompradoVidas"));
        // Coins and infinite lives both survive a reopen.
        Reabrir();
        Assert.True(Dm.DevuelveVidasInfinitas());
        Assert.Equal(7000, Dm.DevuelveMonedas());
    }

    [Fact]
    public void ElVideoDeLaTiendaDaCienMonedasYSeBloquea()
    {
        Nivel(2);
        Tocar("BotonMenuTienda");
        Assert.False(Activo("BloqueoPubli"));
        Assert.Equal("Watch", Hijo("BotonTiendaMonedasPubli", 0, 4).GetComponent<Text>().text);
        // The video reward pays 100 coins at once and locks the button with a countdown.
        Tocar("BotonTiendaMonedasPubli");
        Assert.Equal(100, Dm.DevuelveMonedas());
        Assert.True(Activo("BloqueoPubli"));
        Assert.Equal("<color=#ff005e>2 min left</color>", Hijo("BotonTiendaMonedasPubli", 0, 4).GetComponent<Text>().text);
        // The lock lasts about 100 s, and "2 min left" is shown with 90 to 101 s remaining. A
        // second tap during the lock pays nothing, so coins stay at 100.
        Assert.InRange(SegundosHasta(Dm.DevuelveTiempoBloqueoPubliMonedas()), 90, 101);
        Tocar("BotonTiendaMonedasPubli");
        Assert.Equal(100, Dm.DevuelveMonedas());
    }

    [Fact]
    public void SinVideoElBotonDeLaTiendaQuedaBloqueado()
    {
        // With no videos available, the store button starts locked and a tap pays nothing.
        GoogleMobileAds.Api.RewardBasedVideoAd.SinVideos = true;
        Nivel(2);
        Tocar("BotonMenuTienda");
        Assert.True(Activo("BloqueoPubli"));
        Tocar("BotonTiendaMonedasPubli");
        Assert.Equal(0, Dm.DevuelveMonedas());
        // con la tienda cerrada el botón sigue comprobando cada segundo: al volver a abrirla ya hay video
        Tocar("BotonCerrarTienda");
        GoogleMobileAds.Api.RewardBasedVideoAd.SinVideos = false;
        // Waiting 2.1 s covers at least two of the once-a-second checks made while the store is
        // closed.
        Esperar(2.1f);
        Tocar("BotonMenuTienda");
        Assert.False(Activo("BloqueoPubli"));
    }

    [Fact]
    public void RestaurarComprasNoSeHaceEnAndroid()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Tocar("BotonOpcionesRestore");
        // The restore request is refused because the reported platform is Android.
        Assert.Contains("log: RestorePurchases FAIL. Not supported on this platform. Current = Android", salida.ToString());
    }

    [Fact]
    public void LasOpcionesSeAbrenYSeCierranSinRecargar()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Assert.True(Activo("PanelOpciones"));
        Assert.Equal("restore", Texto("TextoRestore1"));
        Assert.Equal("purchases", Texto("TextoRestore2"));
        Tocar("BotonCerrarOpciones");
        Esperar(1.5f);
        Assert.False(Activo("PanelOpciones"));
        // Exactly one "scene: Level2" in the output means closing options without changes did not
        // reload the level.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(salida.ToString(), "scene: Level2"));
    }

    [Fact]
    public void ElBotonDeIdiomaDaLaVueltaYAlCerrarRecargaTraducido()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        // Each tap moves to the next language and flag: 1, 2, 3, then back to 0 and 1. The loop
        // ends on language 1, which the reload below must apply.
        foreach (var (idioma, bandera) in new[] { (1, "ESP"), (2, "FRA"), (3, "GER"), (0, "ENG"), (1, "ESP") })
        {
            Tocar("BotonOpcionesIdioma");
            Assert.Equal(idioma, PlayerPrefs.GetInt("idioma"));
            Assert.Equal(bandera, Objeto("Bandera").GetComponent<Image>().sprite.name);
        }
        Tocar("BotonCerrarOpciones");
        Esperar(1.5f);
        // A second "scene: Level2" shows that closing options after a language change reloads the
        // level once, and the reloaded texts are in Spanish.
        Assert.Equal(2, System.Text.RegularExpressions.Regex.Matches(salida.ToString(), "scene: Level2").Count);
        Assert.Equal("Jugar", Texto("TextoBoton"));
        Assert.StartsWith("Hay supervivientes", Buscar("CanvasExplicacionMenuPersonajes", "TextoExplicacion").GetComponent<Text>().text);
        // The chosen language persists after reopening and loading the level again.
        Reabrir();
        Nivel(2);
        Assert.Equal("Jugar", Texto("TextoBoton"));
    }

    [Fact]
    public void ElBotonDeMusicaApagaYEnciendeElSonido()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Tocar("BotonOpcionesMusica");
        // The stored flag is inverted relative to sound: muted leaves volume 0 and musicaActivada
        // 1. The icon's alpha drops to 0.5 while muted.
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("musicaActivada"));
        Assert.Equal(0.5f, Hijo("BotonOpcionesMusica", 0).GetComponent<Image>().color.a);
        Tocar("BotonOpcionesMusica");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("musicaActivada"));
    }

    [Fact]
    public void ContactoAbreLasRedesYElCorreo()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Tocar("BotonOpcionesContacto");
        Assert.Equal("Contact us", Texto("TextoContacto0"));
        Assert.Equal("Send us an email", Texto("TextoContacto5"));
        // Each network tap opens the app scheme at once and the web address about one second
        // later. Two networks plus the mail link give 5 URLs.
        Tocar("BotonIconoTwitter");
        Esperar(1.1f);
        Tocar("BotonIconoFacebook");
        Esperar(1.1f);
        Tocar("BotonIconoMail");
        Assert.Equal(new[] { "twitter:///user?screen_name=example_studio", "http://www.twitter.com/example_studio",
                             "fb://profile/100000000000001", "http://www.facebook.com/100000000000001" }, Motor.Urls.GetRange(0, 4));
        // The mail link must percent-encode spaces and slashes; a "+" for a space would fail the
        // next check.
        Assert.StartsWith("mailto:contact@mail.example?subject=FEEDBACK%2FSUGGESTION&body=Please%20Enter%20your%20message%20here", Motor.Urls[4]);
        Assert.DoesNotContain("+", Motor.Urls[4]);
        // con la app instalada el juego se pausa al abrirla: la web ya no se abre
        foreach (var red in new[] { "BotonIconoTwitter", "BotonIconoFacebook" })
        {
            Tocar(red);
            // Sending OnApplicationPause right after the tap suppresses the web fallback. Only the
            // two app URLs are added, taking the total from 5 to 7.
            Objeto(red).SendMessage("OnApplicationPause", true);
        }
        Esperar(1.1f);
        Assert.Equal(7, Motor.Urls.Count);
        Tocar("BotonCerrarContacto");
        Assert.False(Activo("PanelContacto"));
    }

    [Fact]
    public void LosCreditosSeAbrenYSeCierran()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Tocar("BotonOpcionesCreditos");
        Assert.Equal("Developed by", Texto("TextoCreditos0"));
        Assert.Equal("Music By:", Texto("TextoCreditos2"));
        Tocar("BotonCerrarCreditos");
        Assert.False(Activo("PanelCreditos"));
    }

    [Fact]
    public void LaPrivacidadMuestraElConsentimiento()
    {
        Nivel(2);
        Tocar("BotonMenuOpciones");
        Assert.False(Activo("TextoConsent"));
        Tocar("BotonOpcionesPrivacyPolicy");
        Assert.True(Activo("TextoConsent"));
    }

    [Fact]
    public void ElTwitterDelMenuAbreLaAppYLaWeb()
    {
        Nivel(2);
        Tocar("BotonMenuTwitter");
        // The app URL opens at once and the web URL only after the wait. A pause after the second
        // tap adds just one more URL, for 3 in total.
        Assert.Single(Motor.Urls);
        Esperar(1.1f);
        Assert.Equal(new[] { "twitter:///user?screen_name=Garrovex_ALVIRIA", "http://www.twitter.com/Garrovex_ALVIRIA" }, Motor.Urls);
        Tocar("BotonMenuTwitter");
        Objeto("BotonMenuTwitter").SendMessage("OnApplicationPause", true);
        Esperar(1.1f);
        Assert.Equal(3, Motor.Urls.Count);
    }

    [Fact]
    public void ElAvisoDeValorarSaleUnaVez()
    {
        Nivel(3);
        // Loading level 3 shows the rating prompt and records at once that it was shown.
        Assert.True(Dm.DevuelveRateMostrado());
        Assert.True(Activo("TextoRate"));
        Esperar(6);
        Assert.Equal(LocalizationGame.texto1Rate, Texto("TextoRate"));
        // The rating button opens exactly one store URL. The close button stays hidden at first
        // and is usable after the later wait.
        Tocar("BotonRate");
        Assert.Equal("market://details?id=com.lannenia.lastdayjumper", Assert.Single(Motor.Urls));
        Assert.False(Activo("BotonCerrarRate"));
        Esperar(5);
        Tocar("BotonCerrarRate");
        Assert.False(Activo("CanvasRate"));
        // Because the shown flag is set, loading level 3 again does not bring the prompt back.
        Nivel(3);
        Assert.False(Activo("CanvasRate"));
    }
}
