// El anfitrión hace la parte de Unity: construye en código las escenas que el editor guardaría
// (la jerarquía que buscan los scripts, por nombre e índice de hijo) y enlaza los botones como los EventTrigger.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>EventTrigger de la escena: al pulsar y al soltar manda esos mensajes al destino (o al propio objeto).</summary>
public class Disparador : MonoBehaviour
{
    /// <summary>
    /// Messages sent on press, in array order. The empty default lets Pulsar run with nothing to
    /// send.
    /// </summary>
    public string[] abajo = new string[0];
    /// <summary>
    /// Messages sent on release. Enlazar fills this array and abajo with zero or one name each.
    /// </summary>
    public string[] arriba = new string[0];
    /// <summary>
    /// Receiver of both message lists. When unset (or destroyed), Unity's object-to-bool test is
    /// false and the messages go to this button's own GameObject.
    /// </summary>
    public GameObject destino;
    /// <summary>Un Button de Unity: su onClick (arriba) solo salta si al soltar el puntero sigue encima.</summary>
    public bool clic;

    /// <summary>
    /// Anfitrion.Tocar calls this after moving the pointer onto the button's position. No raycast
    /// is involved, so the Image raycast settings don't decide whether the messages arrive.
    /// </summary>
    public void Pulsar() { foreach (var m in abajo) (destino ? destino : gameObject).SendMessage(m); }
    /// <summary>
    /// Tocar always calls this, except when it ends the touch off the button ("tapoff") and clic is
    /// set. In that case the arriba messages are skipped, the way a Button's onClick is lost when
    /// the finger slides away.
    /// </summary>
    public void Soltar() { foreach (var m in arriba) (destino ? destino : gameObject).SendMessage(m); }
}

/// <summary>
/// Builds each scene's object tree in code. Anfitrion installs Construir as Motor.ConstruirEscena,
/// so it runs on every scene load with the loaded scene's name.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Anfitrion.Iniciar loads this scene first. Construir also uses it to pick ConstruirSplash.
    /// </summary>
    public const string Splash = "Splash";
    /// <summary>
    /// Level 35's GameControl goes back to MenuInicio instead of a next level. Only this level gets
    /// CanvasMensajeFinal.
    /// </summary>
    public const int UltimoNivel = 35;
    /// <summary>
    /// Local y of every Player and PlayerGround. Their parents are built at the origin, so this is
    /// also their world y, the height Anfitrion.Suelo clamps the player to.
    /// </summary>
    public const float AlturaInicio = -2.05f;

    /// <summary>
    /// Running count of buttons made by Boton in the current scene. It picks each button's grid
    /// square.
    /// </summary>
    static int casilla;

    /// <summary>
    /// Only Splash, MenuInicio, MenuIntro and names of the form "Level&lt;n&gt;" with n &gt;= 1
    /// build anything; any other name leaves the scene empty. "Level12" parses to 12 via
    /// Substring(5), while "Level0" or "LevelX" build nothing.
    /// </summary>
    public static void Construir(string nombre)
    {
        // Resetting per scene makes button squares start again at (2000, 4000), so the same scene
        // always gets the same layout.
        casilla = 0;
        if (nombre == Splash) ConstruirSplash();
        else if (nombre == "MenuInicio") ConstruirMenuInicio();
        else if (nombre == "MenuIntro") ConstruirMenuIntro();
        else if (nombre.StartsWith("Level") && int.TryParse(nombre.Substring(5), out int n) && n >= 1) ConstruirNivel(n);
    }

    // ------------------------------------------------------------------ ayudas
    static GameObject Nodo(string nombre, GameObject padre, params Type[] tipos)
    {
        // The new GameObject starts at the origin with identity transform.
        var g = new GameObject(nombre);
        // worldPositionStays false keeps the child's local transform as is, so a freshly made node
        // sits exactly on its parent.
        if (padre != null) g.transform.SetParent(padre.transform, false);
        // Components are added in the order given. Callers that need a component later fetch it
        // with GetComponent.
        foreach (var t in tipos) g.AddComponent(t);
        return g;
    }
    static GameObject Ui(string nombre, GameObject padre, float x, float y, params Type[] tipos)
    {
        // A plain GameObject for UI nodes. The RectTransform is added before parenting so the UI
        // layout transform is in place from the start.
        var g = new GameObject(nombre);
        g.AddComponent<RectTransform>();
        if (padre != null) g.transform.SetParent(padre.transform, false);
        // x and y are relative to the parent. Root canvases pass (375, 667) with no parent, which
        // puts them at that world position.
        g.transform.localPosition = new Vector3(x, y, 0);
        foreach (var t in tipos) g.AddComponent(t);
        return g;
    }
    /// <summary>
    /// Returns the same object so deactivation can wrap a construction call inline. GameObject.Find
    /// and Anfitrion.Mostrar both skip objects made inactive this way.
    /// </summary>
    static GameObject Inactivo(GameObject g) { g.SetActive(false); return g; }
    /// <summary>
    /// alfa sets only the alpha of a white text. Names like TextoNombre1/2 and GloboTutorial start
    /// at 0.
    /// </summary>
    static GameObject Texto(string nombre, GameObject padre, string texto = "", float alfa = 1, params Type[] tipos)
    {
        var g = Ui(nombre, padre, 0, 0, tipos);
        // Uses the Text added through tipos if one was given, otherwise adds one. This way a
        // script listed in tipos and this step never add two Text components.
        var t = g.GetComponent<Text>() ?? g.AddComponent<Text>();
        // raycastTarget off so text never takes the pointer away from the button it sits on.
        t.text = texto; t.raycastTarget = false; t.color = new Color(1, 1, 1, alfa);
        return g;
    }
    static GameObject Imagen(string nombre, GameObject padre, params Type[] tipos)
    {
        var g = Ui(nombre, padre, 0, 0, tipos);
        (g.GetComponent<Image>() ?? g.AddComponent<Image>()).raycastTarget = false;
        return g;
    }

    /// <summary>Botón: una casilla propia de 100x100 para que el raycast lo encuentre; solo su raíz recibe el rayo.</summary>
    static GameObject Boton(string nombre, GameObject padre, Type clase, string abajo, string arriba, bool audio = false, bool animador = false, GameObject destino = null)
    {
        // Buttons get an Image, and this is the one helper that leaves raycastTarget at its
        // default. This is the "root receives the ray" part of the summary.
        var g = Ui(nombre, padre, 0, 0, typeof(Image));
        // World position on a 20-column grid with 150-unit steps. For example, casilla 0 gives
        // (2000, 4000) and casilla 21 gives (2150, 4150). It is set after parenting, so it
        // overrides Ui's local (0, 0).
        g.transform.position = new Vector3(2000 + casilla % 20 * 150, 4000 + casilla / 20 * 150, 0);
        casilla++;
        ((RectTransform)g.transform).sizeDelta = new Vector2(100, 100);
        if (clase != null) g.AddComponent(clase);
        // Audio buttons all share the same clip name and a 0.2 s length.
        if (audio) g.AddComponent<AudioSource>().clip = Clip("boton", 0.2f);
        if (animador) g.AddComponent<Animator>();
        // The Disparador goes on last, after the optional script, AudioSource and Animator.
        Enlazar(g, abajo, arriba, destino);
        return g;
    }
    /// <summary>
    /// A null message name gives an empty array, so that phase sends nothing. Several close buttons
    /// are wired press-only this way.
    /// </summary>
    static Disparador Enlazar(GameObject g, string abajo, string arriba, GameObject destino = null)
    {
        var d = g.AddComponent<Disparador>();
        d.abajo = abajo == null ? new string[0] : new[] { abajo };
        d.arriba = arriba == null ? new string[0] : new[] { arriba };
        d.destino = destino;
        return d;
    }
    /// <summary>
    /// Naming convention: x = "BotonRate" sends TocandoBotonRate on press and BotonRateTocado on
    /// release. No destino is set, so the messages go to the button itself.
    /// </summary>
    static GameObject BotonX(string nombre, GameObject padre, Type clase, string x, bool audio = false, bool animador = false) =>
        Boton(nombre, padre, clase, "Tocando" + x, x + "Tocado", audio, animador);
    /// <summary>
    /// A root node with no parent, handed to Motor.ComoPrefab. Scripts receive it in fields such as
    /// _bola and _moneda rather than finding it in the tree.
    /// </summary>
    static GameObject Prefab(string nombre, params Type[] tipos)
    {
        var g = Nodo(nombre, null, tipos);
        Motor.ComoPrefab(g);
        return g;
    }
    /// <summary>
    /// Clips are only a name and a length, with 0.5 s as the default length.
    /// </summary>
    static AudioClip Clip(string nombre, float duracion = 0.5f) => new AudioClip(nombre, duracion);
    /// <summary>
    /// Each call makes a separate prefab root holding one ParticleSystem.
    /// </summary>
    static ParticleSystem Particulas(string nombre) => Prefab(nombre, typeof(ParticleSystem)).GetComponent<ParticleSystem>();

    // ------------------------------------------------------------------ persistentes (primera copia se queda)
    static void Persistentes()
    {
        // These three managers and the shop are rebuilt in Splash and in every level scene, always
        // as root objects.
        Nodo("DataManager", null, typeof(DataManager));
        Nodo("TouchController", null, typeof(TouchController));
        Nodo("AdsScript", null, typeof(AdsScript));
        ConstruirTienda();
    }

    static void ConstruirTienda()
    {
        // Shop root. It carries both TiendaController and Purchaser, so shop messages and purchase
        // handling live on the same object.
        var tienda = Ui("CanvasTienda", null, 375, 667, typeof(TiendaController), typeof(Purchaser));
        // Background and panel start hidden. The panel's child order is listed just below and must
        // not change.
        Inactivo(Ui("FondoTienda", tienda, 0, 0));
        var panel = Inactivo(Ui("PanelTienda", tienda, 0, 0));
        // Close button without Boton: it keeps local (0, 0), has no Image and no grid square, and
        // sends only a press message.
        Enlazar(Ui("BotonCerrarTienda", panel, 0, 0, typeof(BotonCerrarTienda)), "TocandoBotonCerrarTienda", null);
        Texto("TextoTienda", panel);
        // Child 2 of the panel. Its "Imagen" with five texts comes first, then the hidden
        // CompradoVidas marker.
        var vidas = BotonX("BotonTiendaVidasInfinitas", panel, typeof(BotonTiendaVidasInfinitas), "BotonVidasInfinitas", true);
        ImagenCinco(vidas);
        Inactivo(Imagen("CompradoVidas", vidas));
        // Child 3 of the panel. BloqueoPubli is added under it after its image.
        var publi = BotonX("BotonTiendaMonedasPubli", panel, typeof(BotonTiendaMonedasPubli), "BotonMonedasPubli", true);
        ImagenCinco(publi);
        // el bloqueo tapa el botón (recibe el rayo) mientras se ve
        var bloqueo = Inactivo(Imagen("BloqueoPubli", publi));
        // The lock is the only Image in the shop that takes raycasts. Sized like a button, it
        // covers the video button whenever it is active.
        bloqueo.GetComponent<Image>().raycastTarget = true;
        ((RectTransform)bloqueo.transform).sizeDelta = new Vector2(100, 100);
        // Children 4 to 7 of the panel, in this price order. Each gets audio and a five-text
        // image.
        foreach (var (n, c) in new[] { ("2000", typeof(BotonTiendaMonedas2000)), ("7000", typeof(BotonTiendaMonedas7000)), ("15000", typeof(BotonTiendaMonedas15000)), ("40000", typeof(BotonTiendaMonedas40000)) })
            ImagenCinco(BotonX("BotonTiendaMonedas" + n, panel, c, "BotonMonedas" + n, true));
        // el orden que leen los scripts: 0 cerrar, 1 texto, 2 vidas, 3 publi, 4..7 monedas
        Texto("MonedasTienda", Inactivo(Ui("ContadorTienda", tienda, 0, 0)), "0", 1, typeof(ActualizarMonedasTienda), typeof(AudioSource));
        // The hearts group sits under a hidden BrilloTienda, so it appears only when that
        // container is shown.
        Corazones("CorazonesTienda", Inactivo(Ui("BrilloTienda", tienda, 0, 0)));
        // One hidden container per purchase notice, each holding a single text named "Texto" plus
        // the container name, for example TextoCompradas7000.
        foreach (var n in new[] { "VidasCompradas", "Compradas2000", "Compradas7000", "Compradas15000", "Compradas40000" })
            Texto("Texto" + n, Inactivo(Ui(n, tienda, 0, 0)));
        // Loading cover for purchases, built hidden.
        Inactivo(Imagen("FondoCargandoCompra", tienda));
    }
    /// <summary>
    /// Gives a shop button one child "Imagen" with texts Texto0 to Texto4 in that order.
    /// </summary>
    static void ImagenCinco(GameObject boton)
    {
        var img = Imagen("Imagen", boton);
        for (int i = 0; i < 5; i++) Texto("Texto" + i, img);
    }
    /// <summary>
    /// Hearts block used by the shop and the no-lives panel: a controller with a 0.2 delay and
    /// three animated hearts, Corazon0 to Corazon2.
    /// </summary>
    static void Corazones(string nombre, GameObject padre)
    {
        var grupo = Ui(nombre, padre, 0, 0, typeof(EstrellaCorazonesController));
        grupo.GetComponent<EstrellaCorazonesController>().delay = 0.2f;
        for (int i = 0; i < 3; i++) Imagen("Corazon" + i, grupo, typeof(Animator));
    }

    // ------------------------------------------------------------------ splash
    static void ConstruirSplash()
    {
        // Splash builds the language detector and frame-rate node before the persistent managers.
        Nodo("DetectarIdioma", null, typeof(DetectarIdiomaController));
        Nodo("FPSTarget", null, typeof(FPSTarget));
        Persistentes();
        // Both credit lines start fully transparent. The second already carries the credits text
        // from LocalizationGame.
        var nombres = Ui("TextoNombreInicio", null, 375, 667, typeof(TextoNombreInicio));
        Texto("TextoNombre1", nombres, "", 0);
        Texto("TextoNombre2", nombres, LocalizationGame.textoCreditos2, 0);
        var anuncio = Ui("AnuncioMountain", null, 375, 667);
        // The ad's icon and close buttons are built hidden. Each still takes a grid square,
        // because casilla grows in Boton.
        Inactivo(BotonX("BotonIconoMountain", anuncio, typeof(BotonAnuncioMountain), "BotonIconoMountain"));
        // Built with Boton rather than BotonX because its release message,
        // BotonQuitarCerrarAnuncioTocado, doesn't follow the Tocando/Tocado naming pair.
        Inactivo(Boton("BotonCerrarAnuncio", anuncio, typeof(BotonCerrarAnuncio), "TocandoBotonCerrarAnuncio", "BotonQuitarCerrarAnuncioTocado"));
        // Hidden holder for three SpriteRenderer images, ImagenAnuncio0 to ImagenAnuncio2.
        var imagenes = Inactivo(Nodo("ImagenesAnuncio", anuncio, typeof(CambiarImagenesAnuncio)));
        for (int i = 0; i < 3; i++) Nodo("ImagenAnuncio" + i, imagenes, typeof(SpriteRenderer));
        Nodo("EventSystem", null, typeof(EventSystem));
    }

    static void ConstruirMenuInicio()
    {
        // Level menu root. Every level button sends its message to this object.
        var menu = Ui("MenuNiveles", null, 375, 667, typeof(MenuNiveles));
        // Twenty buttons, BotonLevel1 to BotonLevel20, each sending only CargarLevel<i> on release
        // to MenuNiveles. Because clic is set, a "tapoff" on one of them loads nothing.
        for (int i = 1; i <= 20; i++) Boton("BotonLevel" + i, menu, null, null, "CargarLevel" + i, destino: menu).GetComponent<Disparador>().clic = true;
        Nodo("EventSystem", null, typeof(EventSystem));
    }

    /// <summary>La intro no tiene script: su botón carga el Level1 (lo elige el anfitrión).</summary>
    static void ConstruirMenuIntro()
    {
        // IntroAnfitrion on the root is what receives the button's Jugar message.
        var intro = Ui("MenuIntro", null, 375, 667, typeof(IntroAnfitrion));
        // Release-only button aimed at the intro root. With clic set, "tap BotonIntro" loads
        // Level1 and "tapoff BotonIntro" does not.
        Boton("BotonIntro", intro, null, null, "Jugar", destino: intro).GetComponent<Disparador>().clic = true;
    }

    // ------------------------------------------------------------------ nivel
    static void ConstruirNivel(int n)
    {
        LocalizationGame.setLanguaje(); // los textos fijos de la escena, en el idioma con que se abre (lo repite el Awake del DataManager)
        // The persistent managers and shop are built first, ahead of the rest of the level.
        Persistentes();
        Nodo("EventSystem", null, typeof(EventSystem));

        // Mundo
        var fondo = Nodo("Fondo", null);
        // The MainCamera tag is set right after creation. The camera starts at z -10, in front of
        // the level.
        var camara = Nodo("Main Camera", null, typeof(Camera), typeof(CameraFollow), typeof(UB.D2FogsNoiseTexPE));
        camara.tag = "MainCamera";
        camara.transform.position = new Vector3(0, 0, -10);
        var cf = camara.GetComponent<CameraFollow>();
        // The camera follows the player only vertically, between y 0 and 60.
        cf.minCamPos = new Vector2(0, 0); cf.maxCamPos = new Vector2(0, 60); cf.smoothTime = 0.25f; cf.limiteSeguirPlayer = 4.5f;
        // The three builders sit 6 units above the camera and the destructors 6 to 8 below. As
        // camera children they move with it.
        Nodo("ConstructorArriba", camara, typeof(ConstructorArribaController)).transform.localPosition = new Vector3(0, 6, 0);
        Nodo("ConstructorArribaParedes", camara, typeof(ConstructorArribaParedesController)).transform.localPosition = new Vector3(0, 6, 0);
        Nodo("ConstructorArribaNubes", camara, typeof(ConstructorArribaNubesController)).transform.localPosition = new Vector3(0, 6, 0);
        // Only the destructors for ground and walls get a BoxCollider2D here, which makes them
        // usable as the first or second name in "hit a b".
        Nodo("DestructorAbajo", camara, typeof(DestructorAbajoController), typeof(BoxCollider2D)).transform.localPosition = new Vector3(0, -6, 0);
        Nodo("DestructorAbajoParedes", camara, typeof(DestructorAbajoParedesController), typeof(BoxCollider2D)).transform.localPosition = new Vector3(0, -6, 0);
        Nodo("DestructorNubes", camara, typeof(DestructorNubesController)).transform.localPosition = new Vector3(0, -8, 0);
        // The side destructor for flying enemies sits 4 units right of the camera, not below it.
        Nodo("DestructorEnemigoVoladorLateral", camara, typeof(DestructorEnemigoVoladorLateralController), typeof(BoxCollider2D)).transform.localPosition = new Vector3(4, 0, 0);

        var gc = Nodo("GameControl", null, typeof(GameControl)).GetComponent<GameControl>();
        // Worked case: n = 7 gives levelName Level7 and siguienteLevel Level8. n = 35 gives
        // MenuInicio.
        gc.index = n; gc.levelName = "Level" + n;
        gc.siguienteLevel = n == UltimoNivel ? "MenuInicio" : "Level" + (n + 1);
        // Even levels get final transition type 1, odd ones 0. For example, Level4 uses 1.
        gc.tipoTransicionFinal = n % 2 == 0 ? 1 : 0;
        Nodo("CheckPause", null, typeof(CheckPause));
        // Each level's music is a 120 s clip named after the level number, for example musica12.
        Nodo("AudioEscenario", null, typeof(AudioEscenarioController), typeof(AudioSource)).GetComponent<AudioSource>().clip = Clip("musica" + n, 120);

        // Characters go in before the props and the UI.
        ConstruirPersonajes();
        ConstruirProps();

        // Interfaz
        var cargando = Ui("CanvasCargandoLevel", null, 375, 667);
        // The loading panel is built active, unlike most overlay panels.
        Imagen("PanelCargando", cargando);
        var mostrar = Ui("CanvasMostrarLevel", null, 375, 667);
        var ml = Inactivo(Ui("MostrarLevel", mostrar, 0, 0, typeof(MostrarLevelController)));
        Imagen("FondoLevel", ml);
        Texto("TextoLevel", ml);
        var hud = Ui("CanvasHud", null, 375, 667);
        // HUD texts start at "0%" and "0.0", each under the node that carries its controller.
        Texto("TextoRecorrido", Ui("Recorrido", hud, 0, 600, typeof(RecorridoController)), "0%");
        Texto("TextoTiempo", Ui("Tiempo", hud, 200, 600, typeof(TiempoLevelController)), "0.0");

        ConstruirMenuPrincipal(n);
        var monedas = Ui("CanvasMonedas", null, 375, 667);
        // Texto always places at (0, 0), so the coin counter is moved afterwards to (-250, 550).
        var contador = Texto("ContadorMonedas", monedas, "0", 1, typeof(ActualizarMonedas));
        contador.transform.localPosition = new Vector3(-250, 550, 0);
        // Chain ContadorMonedas > IconoMoneda > ObjetivoMoneda, with the controller on the
        // innermost image.
        Imagen("ObjetivoMoneda", Imagen("IconoMoneda", contador), typeof(ImagenMonedaController), typeof(AudioSource));
        var vidas = Ui("CanvasVidas", null, 375, 667);
        var textoVidas = Texto("PanelVidas", vidas, "0", 1, typeof(ActualizarVidas), typeof(AudioSource));
        // The lives text gets two separate clips, vida1 and vida2.
        textoVidas.GetComponent<ActualizarVidas>().clip1 = Clip("vida1"); textoVidas.GetComponent<ActualizarVidas>().clip2 = Clip("vida2");
        ConstruirModoAsistido();
        ConstruirMenuPersonaje();
        var explicacion = Ui("CanvasExplicacionMenuPersonajes", null, 375, 667);
        Inactivo(Texto("TextoExplicacion", explicacion, LocalizationGame.mensajeMenuPersonaje1));
        // Built with Boton because the messages come from the start-game pair
        // (TocandoBotonEmpezarPartida / BotonEmpezarPartidaTocado) rather than from the button's
        // own name.
        var ok = Inactivo(Boton("BotonExplicacionMenuPersonajes", explicacion, typeof(BotonExplicacionMenuPersonaje), "TocandoBotonEmpezarPartida", "BotonEmpezarPartidaTocado"));
        Texto("TextoOk", Imagen("Imagen", ok));
        var sinVidas = Ui("CanvasPanelSinVidas", null, 375, 667);
        Inactivo(Texto("TextoSinVidas", sinVidas, LocalizationGame.textoVidas1));
        Corazones("CorazonesSinVidas", Inactivo(Ui("BrilloSinVidas", sinVidas, 0, 0)));
        ConstruirContinuar();
        ConstruirLevelComplete(n);
        // Levels 1 and 2 have no CanvasRate at all.
        if (n >= 3) ConstruirRate();
        ConstruirOpciones();
        var consent = Ui("CanvasConsent", null, 375, 667);
        Inactivo(Texto("TextoConsent", consent, "privacy"));
        // Only the last level builds the final message canvas, with a background and two texts.
        if (n == UltimoNivel)
        {
            var final = Ui("CanvasMensajeFinal", null, 375, 667, typeof(MensajeFinalController));
            Imagen("FondoFinal", final);
            var textos = Ui("TextosFinal", final, 0, 0);
            Texto("MensajeFinal1", textos); Texto("MensajeFinal2", textos);
        }
        // The transition roots go straight into GameControl fields, so they are built after the
        // GameControl exists.
        ConstruirTransiciones(gc);
        // The tutorial exists only in Level1.
        if (n == 1) ConstruirTutorial();
    }

    static void ConstruirPersonajes()
    {
        // Ten characters. Position k in this list matches carousel tile Personaje<k> and sprite
        // personaje<k> in count.
        string[] nombres = { "Milk", "Gum", "Poo", "Water", "Mucus", "Flesh", "Blood", "Tumour", "Milk infected", "Burnt flesh" };
        var seleccion = Nodo("SeleccionPersonaje", null, typeof(SeleccionPersonaje));
        // Four particle prefabs made once. All ten characters reference these same four.
        var particulas = new[] { Particulas("ParticulasMuerte"), Particulas("ParticulasMuerte2"), Particulas("ParticulasCompletado"), Particulas("ParticulasAsistido") };
        for (int k = 0; k < nombres.Length; k++)
        {
            // Every character is built inactive. Until one is activated,
            // FindObjectOfType<PlayerController> in Anfitrion finds none, and Suelo and Golpe
            // return early.
            var personaje = Inactivo(Nodo(nombres[k], seleccion));
            var player = Nodo("Player", personaje, typeof(PlayerController), typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(AudioSource));
            player.tag = "Player";
            // Starts the player at AlturaInicio, the height Anfitrion.Suelo keeps it from falling
            // below.
            player.transform.localPosition = new Vector3(0, AlturaInicio, 0);
            // Gravity 3 pulls the player down between ground contacts. Anfitrion.Suelo zeroes the
            // velocity once it lands.
            player.GetComponent<Rigidbody2D>().gravityScale = 3;
            // The player sprite starts fully transparent.
            player.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            var pc = player.GetComponent<PlayerController>();
            pc.partiMuerte = particulas[0]; pc.partiMuerte2 = particulas[1]; pc.partiCompetado = particulas[2]; pc.partiAsistido = particulas[3];
            pc.clipSalto1 = Clip("salto1"); pc.clipSalto2 = Clip("salto2"); pc.clipSalto3 = Clip("salto3"); pc.clipMuerte = Clip("muerte");
            pc.clipGrounded = Clip("suelo"); pc.clipEstrella = Clip("estrella"); pc.clipTuberia = Clip("tuberia");
            // Face and tail start hidden under the player.
            Inactivo(Nodo("Cara", player, typeof(SpriteRenderer), typeof(Animator), typeof(CaraController)));
            Inactivo(Nodo("Cola", player, typeof(SpriteRenderer), typeof(ColaController)));
            // Anfitrion sends ground contacts to this node's OnTriggerEnter2D. It shares the
            // Player tag, so "hit Player" may match it.
            Nodo("CheckGround", player, typeof(CheckGround), typeof(BoxCollider2D)).tag = "Player";
            // Anfitrion.Golpe(etiqueta) uses this node's collider as the player's body in
            // contacts.
            Nodo("CheckBody", player, typeof(CheckBody), typeof(CircleCollider2D)).tag = "Player";
            // Ground sprite beside the player, at the same start height but not a child of Player.
            var ground = Nodo("PlayerGround", personaje, typeof(SpriteRenderer), typeof(Animator));
            ground.transform.localPosition = new Vector3(0, AlturaInicio, 0);
        }
    }

    static void ConstruirProps()
    {
        var enemigos = Nodo("Enemigos", null);
        // Untagged collider at y -7, below the start ground.
        Nodo("EnemigoCaido", enemigos, typeof(CircleCollider2D)).transform.position = new Vector3(0, -7, 0);
        var e1 = Nodo("Enemigo1", enemigos, typeof(Enemigo1Controller), typeof(Rigidbody2D), typeof(CircleCollider2D));
        // Zero gravity keeps this enemy at y 4. Its controller gets an x range of -2 to 2.
        e1.tag = "Enemigo"; e1.transform.position = new Vector3(0, 4, 0); e1.GetComponent<Rigidbody2D>().gravityScale = 0;
        var ec1 = e1.GetComponent<Enemigo1Controller>(); ec1.posMinX = -2; ec1.posMaxX = 2;
        var e4 = Nodo("Enemigo4", enemigos, typeof(Enemigo4Controller)); e4.transform.position = new Vector3(0, 1, 0);
        Nodo("ParedIzquierda", e4, typeof(BoxCollider2D)).transform.localPosition = new Vector3(-3, 0, 0);
        Nodo("ParedDerecha", e4, typeof(BoxCollider2D)).transform.localPosition = new Vector3(3, 0, 0);
        // Tags are set by child index: 0 is ParedIzquierda and 1 is ParedDerecha, as created just
        // above.
        e4.transform.GetChild(0).tag = "Enemigo"; e4.transform.GetChild(1).tag = "Enemigo";
        // Chained enemy with a DistanceJoint2D and its own face child.
        var enc = Nodo("EnemigoEncadenado", enemigos, typeof(EnemigoEncadenadoController), typeof(DistanceJoint2D), typeof(CircleCollider2D));
        enc.tag = "Enemigo"; enc.transform.position = new Vector3(-2, 1.5f, 0);
        Nodo("CaraEncadenado", enc, typeof(Animator), typeof(SpriteRenderer));
        var tir = Nodo("EnemigoTirador", enemigos, typeof(EnemigoTiradorController), typeof(AudioSource));
        tir.tag = "Enemigo"; tir.transform.position = new Vector3(2, 1.5f, 0);
        Nodo("Canon", tir, typeof(Animator)).transform.localPosition = new Vector3(0, -0.5f, 0);
        // Shot prefab with zero gravity and the EnemigoDisparo tag, handed to the shooter through
        // _bola.
        var bola = Prefab("Bola", typeof(Rigidbody2D), typeof(CircleCollider2D));
        bola.tag = "EnemigoDisparo"; bola.GetComponent<Rigidbody2D>().gravityScale = 0;
        tir.GetComponent<EnemigoTiradorController>()._bola = bola;
        var sierra = Nodo("Sierra", enemigos, typeof(SierraController), typeof(AudioSource));
        sierra.transform.position = new Vector3(3, 2.5f, 0);
        var rueda = Nodo("Rueda", sierra, typeof(SpriteRenderer), typeof(RuedaController), typeof(CircleCollider2D));
        // The saw wheel is the tagged collider, spun at 360 by its controller.
        rueda.tag = "Enemigo"; rueda.GetComponent<RuedaController>().spinSpeed = 360;
        // Blood overlay, red but starting at alpha 0.
        Nodo("Sangre", rueda, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
        var plat = Nodo("PlataformaDobleMovible", enemigos, typeof(PlataformaDobleMovible)); plat.transform.position = new Vector3(0, 3, 0);
        var pdm = plat.GetComponent<PlataformaDobleMovible>();
        // Moving-platform timings and a travel of 2 up and 2 down.
        pdm.cantidadTiempoEsperado = 0.5f; pdm.cantidadSumaY = 2; pdm.cantidadRestaY = 2; pdm.descansoCerrado = 0.5f; pdm.descansoAbierto = 0.5f;
        // Two single platforms under the double platform.
        for (int i = 0; i < 2; i++) Plataforma(Nodo("Plat" + i, plat), 1);
        var x2 = Nodo("PlataformaDobleMovibleX2", enemigos, typeof(PlataformaDobleMovibleX2)); x2.transform.position = new Vector3(0, 3.5f, 0);
        var px2 = x2.GetComponent<PlataformaDobleMovibleX2>();
        px2.cantidadSumaY = 2; px2.cantidadRestaY = 2; px2.descansoCerrado = 0.5f; px2.descansoAbierto = 0.5f; px2.tiempoEntrePlats = 0.3f;
        // X2 layout: two pairs, Par0 and Par1, each with Plat0 and Plat1.
        for (int i = 0; i < 2; i++) { var par = Nodo("Par" + i, x2); for (int j = 0; j < 2; j++) Plataforma(Nodo("Plat" + j, par), 2); }
        var x3 = Nodo("PlataformaDobleMovibleX3", enemigos, typeof(PlataformaDobleMovibleX3)); x3.transform.position = new Vector3(0, 4.5f, 0);
        var px3 = x3.GetComponent<PlataformaDobleMovibleX3>();
        px3.cantidadSumaY = 2; px3.cantidadRestaY = 2; px3.descansoCerrado = 0.5f; px3.descansoAbierto = 0.5f; px3.tiempoEntrePlats = 0.3f;
        // X3 layout: three pairs of two platforms.
        for (int i = 0; i < 3; i++) { var par = Nodo("Par" + i, x3); for (int j = 0; j < 2; j++) Plataforma(Nodo("Plat" + j, par), 3); }
        // bloques y viento, más arriba que la línea del ConstructorArriba (y 6 al empezar): aparecen al subir
        var bi = Nodo("BloquesRedondosIndividual", enemigos, typeof(BloquesRedondosIndividual)); bi.transform.position = new Vector3(-1, 7, 0);
        bi.GetComponent<BloquesRedondosIndividual>().tiempoEntreAparicion = 0.5f;
        Nodo("Bloques1", bi);
        var bd = Nodo("BloquesRedondosDoble", enemigos, typeof(BloquesRedondosDoble)); bd.transform.position = new Vector3(1, 7, 0);
        bd.GetComponent<BloquesRedondosDoble>().tiempoEntreAparicion = 0.5f;
        // The double spawner gets two child groups, the single one only one.
        Nodo("Bloques1", bd); Nodo("Bloques2", bd);
        var viento = Nodo("Viento", enemigos, typeof(VientoAnimacion), typeof(AreaEffector2D)); viento.transform.position = new Vector3(0, 7.5f, 0);
        // The wind pushes with force 10 through its AreaEffector2D.
        viento.GetComponent<AreaEffector2D>().forceMagnitude = 10;
        // Three marks one unit apart, at local y 0, 1 and 2.
        for (int i = 0; i < 3; i++) Nodo("Marca" + i, viento).transform.localPosition = new Vector3(0, i, 0);
        Nodo("BarraClara", viento);
        var rot = Nodo("Rotacion", enemigos, typeof(RotacionController)); rot.transform.position = new Vector3(-2, 5, 0);
        rot.GetComponent<RotacionController>().spinSpeed = 90;

        // The boss is a root object below the ground at y -9. It has its own collider and the
        // EnemigoJefe tag, so "hit EnemigoJefe <tag>" can reach it.
        var jefe = Nodo("EnemigoJefe1", null, typeof(EnemigoJefe1Controller), typeof(AudioSource), typeof(BoxCollider2D));
        jefe.tag = "EnemigoJefe"; jefe.transform.position = new Vector3(0, -9, 0);
        var ej = jefe.GetComponent<EnemigoJefe1Controller>();
        ej.partiMuerte = Particulas("ParticulasJefe"); ej.partiMuerte2 = Particulas("ParticulasJefe2"); ej.clipRisa2 = Clip("risa");
        Nodo("CaraJefe", jefe, typeof(SpriteRenderer), typeof(Animator));
        Nodo("SonidoDestruccion", jefe, typeof(AudioSource));

        var paredes = Nodo("Paredes", null);
        // Two sides mirrored at x -3.5 and 3.5.
        for (int lado = 0; lado < 2; lado++)
        {
            var pared = Nodo(lado == 0 ? "ParedIzquierda" : "ParedDerecha", paredes);
            pared.transform.localPosition = new Vector3(lado == 0 ? -3.5f : 3.5f, 0, 0);
            // Five wall segments per side, at local y -9, -4, 1, 6 and 11, all tagged Paredes.
            for (int i = 0; i < 5; i++)
            {
                var tramo = Nodo("Tramo" + i, pared, typeof(BoxCollider2D)); tramo.tag = "Paredes";
                tramo.transform.localPosition = new Vector3(0, -9 + i * 5, 0);
            }
            // Spikes at y 9 on each wall, tagged Limites.
            var pincho = Nodo("Pinchos", pared, typeof(BoxCollider2D)); pincho.tag = "Limites";
            pincho.transform.localPosition = new Vector3(0, 9, 0);
        }
        var nubes = Nodo("Nubes", null);
        // Clouds follow the same five heights as the wall segments, in world space.
        for (int i = 0; i < 5; i++) Nodo("Nube" + i, nubes, typeof(SpriteRenderer)).transform.position = new Vector3(0, -9 + i * 5, 0);
        // A real Suelo-tagged collider at y -2.6. In levels, ColliderCon("Suelo") in Anfitrion
        // finds it instead of making a temporary one.
        var suelo = Nodo("Suelo", null, typeof(BoxCollider2D));
        suelo.tag = "Suelo"; suelo.transform.position = new Vector3(0, -2.6f, 0);
        // Lower limit 0.4 under the ground, at world y -3.0.
        Nodo("LimiteSuelo", suelo, typeof(LimiteSueloController), typeof(BoxCollider2D)).transform.localPosition = new Vector3(0, -0.4f, 0);
        var checkpoints = Nodo("CheckPoints", null);
        // Checkpoints at world y -1 and 8.
        Nodo("CheckPoint1", checkpoints).transform.position = new Vector3(0, -1, 0);
        Nodo("CheckPoint2", checkpoints).transform.position = new Vector3(0, 8, 0);
        var estrella = Nodo("Estrella", null, typeof(EstrellaController));
        estrella.transform.position = new Vector3(0, 1, 0);
        // The star's tag sits on its collider child, not on the star root.
        var brillo = Nodo("ColliderEstrella", estrella, typeof(Animator), typeof(CircleCollider2D)); brillo.tag = "Estrella";
        Nodo("Aura", estrella);
        // Both used-star markers start hidden.
        Inactivo(Nodo("EstrellaUsada1", estrella)); Inactivo(Nodo("EstrellaUsada2", estrella));
        var tuberia = Nodo("Tuberia", null);
        // The pipe sits high at y 20. Its exit collider carries the Tuberia tag.
        tuberia.transform.position = new Vector3(0, 20, 0);
        Nodo("Salida", tuberia, typeof(BoxCollider2D)).tag = "Tuberia";
        Nodo("TuboSprite", tuberia, typeof(SpriteRenderer));
        Nodo("Cima", tuberia).transform.localPosition = new Vector3(0, 1, 0);
        // The pipe-crossing sprite starts hidden and transparent, with one sprite per character in
        // the array below.
        var pasando = Inactivo(Nodo("PlayerPasando", tuberia, typeof(SpriteRenderer), typeof(PlayerPasandoTuberia), typeof(AudioSource)));
        pasando.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
        var sprites = new Sprite[10];
        for (int k = 0; k < 10; k++) sprites[k] = new Sprite("personaje" + k);
        pasando.GetComponent<PlayerPasandoTuberia>().spritesPersonajes = sprites;
    }
    static void Plataforma(GameObject plat, int profundidad)
    {
        // Every platform is scaled to twice its height before its contact child is added.
        plat.transform.localScale = new Vector3(1, 2, 1);
        // Depth 1 uses PlataformaDobleMovibleContacto, depth 2 the X2 type, and any other depth
        // the X3 type.
        var tipo = profundidad == 1 ? typeof(PlataformaDobleMovibleContacto) : profundidad == 2 ? typeof(PlataformaDobleMovibleX2Contacto) : typeof(PlataformaDobleMovibleX3Contacto);
        // The child is named Contacto at depth 1, otherwise ContactoX plus the depth (ContactoX2
        // or ContactoX3). It is tagged Platform.
        Nodo(profundidad == 1 ? "Contacto" : "ContactoX" + profundidad, plat, tipo, typeof(BoxCollider2D)).tag = "Platform";
    }

    static void ConstruirMenuPrincipal(int n)
    {
        var menu = Ui("CanvasMenuPrincipal", null, 375, 667);
        // In Level1 the main menu holds only a hidden title and none of its buttons.
        if (n == 1)
        {
            Inactivo(Texto("Titulo", menu, "Last Day Jumper"));
            return;
        }
        Texto("Titulo", menu, "Last Day Jumper");
        // Start button chain: BotonEmpezarPartida > Imagen > TextoBoton.
        Texto("TextoBoton", Imagen("Imagen", BotonX("BotonEmpezarPartida", menu, typeof(BotonEmpezarPartida), "BotonEmpezarPartida", true)));
        Imagen("Imagen", BotonX("BotonMenuOpciones", menu, typeof(BotonMenuOpciones), "BotonMenuOpciones", true));
        Imagen("Imagen", BotonX("BotonMenuTienda", menu, typeof(BotonMenuTienda), "BotonMenuTienda", true));
        Imagen("Imagen", BotonX("BotonMenuTwitter", menu, typeof(BotonMenuTwitter), "BotonMenuTwitter", true));
        // The character button carries a hidden Notificacion image after its Imagen.
        var personaje = BotonX("BotonMenuPersonaje", menu, typeof(BotonMenuPersonaje), "BotonMenuPersonaje", true);
        Imagen("Imagen", personaje);
        Inactivo(Imagen("Notificacion", personaje));
        var premio = Ui("Premio", menu, 0, -200);
        // The reward panel starts hidden under Premio, which sits 200 below the menu centre.
        Inactivo(PanelRecompensa("PanelRecompensa", premio));
        // The prize button comes after Premio and holds an image and a text.
        var botonPremio = BotonX("BotonMenuPremio", menu, typeof(BotonMenuPremio), "BotonMenuPremio", true);
        Imagen("Imagen", botonPremio);
        Texto("TextoPremio", botonPremio);
    }

    /// <summary>Panel de monedas: 0 botón reclamar, 1 diez monedas (+10 cada una), 2 texto de la cantidad.</summary>
    static GameObject PanelRecompensa(string nombre, GameObject padre)
    {
        var panel = Ui(nombre, padre, 0, 0);
        var reclamar = BotonX("BotonReclamarMonedas", panel, typeof(BotonReclamarMonedasController), "BotonReclamarMonedas", true);
        Texto("TextoReclamar", Imagen("Imagen", reclamar));
        var monedas = Ui("Monedas", panel, 0, 0);
        // Ten coins spaced 10 apart and centred: i = 0 gives x -45, i = 9 gives 45.
        for (int i = 0; i < 10; i++) Imagen("Moneda" + i, monedas, typeof(MoverMoneda2Controller)).transform.localPosition = new Vector3(i * 10 - 45, 0, 0);
        // The amount text starts at "+ 0".
        Texto("CantidadMonedas", panel, "+ 0", 1, typeof(CantidadMonedasRecompensa), typeof(AudioSource));
        return panel;
    }

    static void ConstruirModoAsistido()
    {
        var canvas = Ui("CanvasModoAsistido", null, 375, 667, typeof(ModoAsistidoController));
        // The assist-mode button is active from the start. Its guide panel and its close node
        // start hidden.
        var boton = BotonX("BotonModoAsistido", canvas, typeof(BotonModoAsistido), "BotonModoAsistido", true);
        Texto("TextoAyuda", Imagen("Imagen", boton));
        var panel = Inactivo(Ui("PanelModoAsistido", canvas, 0, 0));
        var contenido = Ui("Contenido", panel, 0, 0);
        Texto("TextoGuia1", contenido); Texto("TextoGuia2", contenido);
        // Built with the same BotonModoAsistido message pair as the opening button, but it carries
        // the BotonActivarModoAsistido script.
        var activar = BotonX("BotonActivarModoAsistido", contenido, typeof(BotonActivarModoAsistido), "BotonModoAsistido", true);
        Texto("TextoActivar", Imagen("Imagen", activar));
        var cerrar = Inactivo(Ui("CerrarModoAsistido", canvas, 0, 0));
        // Press-only close button inside the hidden CerrarModoAsistido.
        Enlazar(Ui("BotonCerrarModoAsistido", cerrar, 0, 0, typeof(BotonCerrarModoAsistido)), "TocandoBotonCerrarModoAsistido", null);
    }

    static void ConstruirMenuPersonaje()
    {
        var canvas = Ui("CanvasMenuPersonaje", null, 375, 667);
        Inactivo(Imagen("FondoMenuPersonaje", canvas));
        // The carousel starts hidden and far below, at local y -3000. Anfitrion.Deslizar finds
        // Container by name, so it works only once the carousel is active.
        var carrusel = Inactivo(Ui("Carrusel", canvas, 0, -3000, typeof(ScrollSnapRect)));
        var container = Ui("Container", Ui("Viewport", carrusel, 0, 0), 0, 0);
        for (int k = 0; k < 10; k++)
        {
            // Tiles sit 300 apart. Deslizar moves Container to minus a tile's x, so page 3 puts
            // Container at x -900.
            var tile = Ui("Personaje" + k, container, k * 300, 0, typeof(PersonajeMenuElegirController), typeof(Image));
            ((RectTransform)tile.transform).sizeDelta = new Vector2(200, 200);
            // The tile's Image takes no raycasts, but Tocar on "Personaje<k>" still reaches it
            // through its Disparador.
            tile.GetComponent<Image>().raycastTarget = false;
            var pm = tile.GetComponent<PersonajeMenuElegirController>();
            // Each tile records its index k and its own name, for example Personaje4.
            pm.tipoPersonaje = k; pm.nombreBoton = tile.name;
            pm.botonDesbloqueado = new Sprite("botonDesbloqueado"); pm.personajeColor = new Sprite("personajeColor" + k);
            Enlazar(tile, "TocandoBotonElegirPersonaje", "BotonElegirPersonajeTocado");
            var img = Imagen("Imagen", tile);
            Imagen("ImagenPersonaje", img);
            // The Seleccionado marker under each tile starts hidden.
            Inactivo(Imagen("Seleccionado", img));
        }
        Inactivo(Texto("TextoNombreMenuPersonaje", canvas, "", 1, typeof(TextoNombreMenuPersonaje)));
        Imagen("Imagen", Inactivo(BotonX("BotonQuitarMenuPersonaje", canvas, typeof(BotonQuitarMenuPersonajeController), "BotonQuitarMenuPersonaje", true)));
        // Buy/select button: image with a choose text and a price child, plus an unlock text
        // beside the image.
        var comprar = Inactivo(BotonX("BotonSeleccionarComprar", canvas, typeof(BotonElegirPersonaje), "BotonElegirPersonaje", true));
        var ic = Imagen("Imagen", comprar);
        Texto("TextoElegir", ic);
        Texto("TextoPrecio", Imagen("Precio", ic));
        Texto("TextoDesbloqueo", comprar);
        // Random-unlock button with two texts and a price text, built hidden.
        var azar = Inactivo(BotonX("BotonDesbloquearAzar", canvas, typeof(BotonDesbloquearAzar), "BotonDesbloquearAzar", true));
        var ia = Imagen("Imagen", azar);
        Texto("TextoDesbloquear1", ia); Texto("TextoDesbloquear2", ia); Texto("TextoPrecioAzar", ia);
        // This menu's own hidden reward panel, 200 below centre.
        Inactivo(PanelRecompensa("PanelRecompensa", canvas)).transform.localPosition = new Vector3(0, -200, 0);
        // Named BotonMonedasPubli, distinct from the shop's BotonTiendaMonedasPubli, and built
        // hidden.
        var publi = Inactivo(Boton("BotonMonedasPubli", canvas, typeof(BotonVideoMonedasController), "TocandoVideoPubliMonedas", "BotonVideoPubliMonedasTocado", true));
        var ip = Imagen("Imagen", publi);
        Texto("TextoPubli", ip); Imagen("Moneda", ip);
        // This Bloqueo, unlike the shop's lock, is active and takes no raycasts.
        Imagen("Bloqueo", publi);
    }

    static void ConstruirContinuar()
    {
        // Two offers, video and coins, both hidden. Each has its own BotonContinuarMonedas and
        // BotonNoContinuar with the same names.
        var canvas = Ui("CanvasContinuar", null, 375, 667, typeof(ContinuarController));
        var video = Inactivo(Ui("OfertaVideo", canvas, 0, 0));
        // The video offer lists its video button first, then text, the coins button and
        // decoration, and the refuse button last.
        Imagen("Imagen", Boton("BotonContinuarVideoPubli", video, typeof(BotonContinuarVideoController), "TocandoContinuarVideoPubli", "BotonContinuarVideoPubliTocado", true));
        Texto("TextoContinuar", video);
        BotonMonedas(video);
        Imagen("Decoracion1", video); Imagen("Decoracion2", video);
        Texto("TextoNo", Boton("BotonNoContinuar", video, typeof(BotonNoContinuarController), "TocandoNoContinuar", "BotonNoContinuarTocado", true));
        // The coins offer puts the coins button before its text.
        var monedas = Inactivo(Ui("OfertaMonedas", canvas, 0, 0));
        BotonMonedas(monedas);
        Texto("TextoContinuar", monedas);
        Imagen("Decoracion1", monedas); Imagen("Decoracion2", monedas);
        Texto("TextoNo", Boton("BotonNoContinuar", monedas, typeof(BotonNoContinuarController), "TocandoNoContinuar", "BotonNoContinuarTocado", true));
        Inactivo(Imagen("FondoContinuar", canvas));
    }
    /// <summary>
    /// Coins-continue button with an image holding a coin and a price text.
    /// </summary>
    static void BotonMonedas(GameObject padre)
    {
        var boton = Boton("BotonContinuarMonedas", padre, typeof(BotonContinuarMonedasController), "TocandoContinuarMonedas", "BotonContinuarMonedasTocado", true);
        var img = Imagen("Imagen", boton);
        Imagen("Moneda", img); Texto("TextoPrecio", img);
    }

    static void ConstruirLevelComplete(int n)
    {
        var canvas = Ui("CanvasLevelComplete", null, 375, 667, typeof(LevelCompleteController), typeof(AudioSource));
        var lc = canvas.GetComponent<LevelCompleteController>();
        lc.clipMonedas = Clip("monedas");
        // Coin prefab with zero x/y scale, handed to the level-complete controller through
        // _moneda.
        var moneda = Prefab("MonedaLevel", typeof(RectTransform), typeof(Image), typeof(MoverMonedaController));
        moneda.transform.localScale = new Vector3(0, 0, 1);
        lc._moneda = moneda;
        Inactivo(Imagen("FondoLevelComplete", canvas));
        // Title, day and rewards blocks each start hidden at their own height.
        var titulo = Inactivo(Ui("Titulo", canvas, 0, 300)); Texto("TextoLevel", titulo); Texto("TextoComplete", titulo);
        var dia = Inactivo(Ui("Dia", canvas, 0, 200)); Texto("TextoDia", dia); Texto("TextoIntentos", dia);
        var marco = Ui("Marco", Inactivo(Ui("Rewards", canvas, 0, 100)), 0, 0);
        Texto("TextoRewards", marco);
        Texto("CantidadRewards", marco, "+ 0", 1, typeof(CantidadMonedasRecompensa));
        // Row of next and menu buttons, hidden at y -400. BotonSiguiente also gets an Animator.
        var fila = Inactivo(Ui("Botones", canvas, 0, -400));
        Imagen("Imagen", BotonX("BotonSiguiente", fila, typeof(BotonSiguienteController), "BotonSiguiente", true, true));
        Imagen("Imagen", BotonX("BotonVolverMenu", fila, typeof(BotonMenuController), "BotonVolverMenu", true));
        // x2 video button built hidden, with an "x2" text.
        var x2 = Inactivo(Boton("BotonVideoX2", canvas, typeof(BotonVideoMonedasX2Controller), "TocandoVideoPubliMonedasX2", "BotonVideoPubliMonedasX2Tocado", true));
        Texto("TextoX2", Imagen("Imagen", x2), "x2");
        Inactivo(PanelRecompensa("PanelRecompensa", canvas)).transform.localPosition = new Vector3(0, -300, 0);
        // A second object named ContadorMonedas, hidden here at (0, 400). The HUD's coin text of
        // the same name is the active one at level start.
        Imagen("ObjetivoMoneda", Imagen("IconoMoneda", Inactivo(Ui("ContadorMonedas", canvas, 0, 400))), typeof(ImagenMonedaController));
        Inactivo(Imagen("FondoNegroSuperior", canvas));
    }

    static void ConstruirRate()
    {
        // Rate canvas, only for levels 3 and up.
        var canvas = Ui("CanvasRate", null, 375, 667, typeof(RateController));
        Inactivo(Texto("TextoRate", canvas, "", 1, typeof(TextoRateController), typeof(AudioSource)));
        Texto("TextoBotonRate", Imagen("Imagen", Inactivo(BotonX("BotonRate", canvas, typeof(BotonRateController), "BotonRate", true, true))));
        // Press-only close with no Image, built hidden.
        Enlazar(Inactivo(Ui("BotonCerrarRate", canvas, 0, 0, typeof(BotonCerrarRate))), "TocandoBotonCerrarRate", null);
    }

    static void ConstruirOpciones()
    {
        var opciones = Ui("Options", null, 375, 667, typeof(OpcionesController));
        Inactivo(Imagen("FondoOpciones", opciones));
        var panel = Inactivo(Ui("PanelOpciones", opciones, 0, 0));
        Enlazar(Ui("BotonCerrarOpciones", panel, 0, 0, typeof(BotonCerrarOpciones)), "TocandoBotonCerrarOpciones", null);
        // Language button with four flag sprites and a Marco > Bandera image.
        var idioma = Boton("BotonOpcionesIdioma", panel, typeof(BotonOpcionesIdioma), "TocandoBotonIdioma", "BotonIdiomaTocado", true);
        var bi = idioma.GetComponent<BotonOpcionesIdioma>();
        bi.imagenIdiomaENG = new Sprite("ENG"); bi.imagenIdiomaESP = new Sprite("ESP"); bi.imagenIdiomaFRA = new Sprite("FRA"); bi.imagenIdiomaGER = new Sprite("GER");
        Imagen("Bandera", Ui("Marco", idioma, 0, 0));
        // The music button is the one options button with no AudioSource.
        Imagen("Nota", Imagen("Imagen", Boton("BotonOpcionesMusica", panel, typeof(BotonOpcionesMusica), "TocandoBotonMusica", "BotonMusicaTocado")));
        Imagen("Imagen", BotonX("BotonOpcionesContacto", panel, typeof(BotonOpcionesContacto), "BotonOpcionesContacto", true));
        Imagen("Imagen", BotonX("BotonOpcionesCreditos", panel, typeof(BotonOpcionesCreditos), "BotonOpcionesCreditos", true));
        var restore = Boton("BotonOpcionesRestore", panel, typeof(BotonOpcionesRestore), "TocandoBotonRestore", "BotonRestoreTocado", true);
        var ir = Imagen("Imagen", restore); Texto("TextoRestore1", ir); Texto("TextoRestore2", ir);
        Imagen("Imagen", Boton("BotonOpcionesPrivacyPolicy", panel, typeof(BotonOpcionesPrivacy), "TocandoBotonPrivacy", "BotonPrivacyTocado", true));

        var contacto = Ui("Contact", null, 375, 667, typeof(ContactoController));
        Inactivo(Imagen("FondoContacto", contacto));
        var pc = Inactivo(Ui("PanelContacto", contacto, 0, 0));
        // Child order of PanelContacto: TextoContacto0 to TextoContacto3, Twitter, TextoContacto4,
        // Facebook, TextoContacto5, Mail, then close.
        for (int i = 0; i < 4; i++) Texto("TextoContacto" + i, pc);
        Imagen("Imagen", BotonX("BotonIconoTwitter", pc, typeof(BotonTwitter), "BotonTwitter", true));
        Texto("TextoContacto4", pc);
        Imagen("Imagen", BotonX("BotonIconoFacebook", pc, typeof(BotonFacebook), "BotonFacebook", true));
        Texto("TextoContacto5", pc);
        Imagen("Imagen", BotonX("BotonIconoMail", pc, typeof(BotonMail), "BotonMail", true));
        Enlazar(Ui("BotonCerrarContacto", pc, 0, 0, typeof(BotonCerrarContacto)), "TocandoBotonCerrarContacto", null);

        var creditos = Ui("Credits", null, 375, 667, typeof(CreditosController));
        Inactivo(Imagen("FondoCreditos", creditos));
        var pcr = Inactivo(Ui("PanelCreditos", creditos, 0, 0));
        // Three credit texts, then a press-only close button.
        for (int i = 0; i < 3; i++) Texto("TextoCreditos" + i, pcr);
        Enlazar(Ui("BotonCerrarCreditos", pcr, 0, 0, typeof(BotonCerrarCreditos)), "TocandoBotonCerrarCreditos", null);
    }

    static void ConstruirTransiciones(GameControl gc)
    {
        // Each transition root is built active, with its image hidden inside.
        gc.transitionBasicaInicio = Ui("TransicionBasicaInicio", null, 375, 667);
        Inactivo(Imagen("Transicion", gc.transitionBasicaInicio));
        gc.transitionBasicaFinal = Ui("TransicionBasicaFinal", null, 375, 667);
        Inactivo(Imagen("Transicion", gc.transitionBasicaFinal));
        gc.transitionInicio = Ui("TransicionInicio", null, 375, 667);
        Inactivo(Imagen("Transicion", gc.transitionInicio));
        // The final transition has two hidden images, Circulo then Fondo.
        gc.transitionFinal = Ui("TransicionFinal", null, 375, 667);
        Inactivo(Imagen("Circulo", gc.transitionFinal));
        Inactivo(Imagen("Fondo", gc.transitionFinal));
    }

    static void ConstruirTutorial()
    {
        var tutorial = Ui("Tutorial", null, 375, 667, typeof(TutorialController));
        // Tutorial balloon starts hidden and transparent. Its Disparador sends Tocando on press
        // and nothing on release.
        var globo = Inactivo(Texto("GloboTutorial", tutorial, "", 0, typeof(TextoTutorialController), typeof(AudioSource)));
        Enlazar(globo, "Tocando", null);
        // Text hand, hidden twice over: both it and its container ManoTutorialTexto start
        // inactive.
        Inactivo(Imagen("Mano", Inactivo(Ui("ManoTutorialTexto", tutorial, 0, -100))));
        // The ground hand's root is active at (375, 300), but its Mano image starts hidden.
        Inactivo(Imagen("Mano", Ui("ManoTutorialPlayerGround", null, 375, 300, typeof(ManoTutorialPlayerGround))));
    }
}

/// <summary>La intro (sin script en el juego): el anfitrión la pasa al Level1.</summary>
public class IntroAnfitrion : MonoBehaviour
{
    /// <summary>
    /// Runs on BotonIntro's release message Jugar and loads Level1.
    /// </summary>
    void Jugar() => SceneManager.LoadScene("Level1");
}
