/*
 * Plays levels and checks how the camera, the spawning and removal of level pieces, enemies, saws
 * and moving platforms behave. Tests load or play a level, move the player with taps or forced
 * contacts through Anfitrion.Golpe, advance time, and then read transforms, rigidbodies, animators
 * and renderers. Contact with "Estrella" carries the player upward, so tests use it to reach
 * higher parts of a level, and contact with "Limites" kills the player so tests can check what
 * stops on death. The last test checks the final level's closing messages and the scene it leads
 * to.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Cámara y personaje, constructores y destructores, enemigos, plataformas y demás
public class NivelTests : Juego
{
    static Transform PlayerT => Player.transform;
    /// <summary>
    /// Reads the y scale of the child reached from a named root through the given index path.
    /// </summary>
    static float EscalaY(string raiz, params int[] indices) => Hijo(raiz, indices).transform.localScale.y;
    /// <summary>
    /// The x component of world right expressed in the object's local space is the cosine of its z
    /// rotation. It changes whenever the object turns, so comparing two readings detects spinning.
    /// </summary>
    static float Giro(string nombre) => Objeto(nombre).transform.InverseTransformDirection(Vector3.right).x;

    [Fact]
    public void LaCamaraSigueAlPersonajeElegidoYSubeSuLimite()
    {
        // Character type 3 enables the Water holder and parents the player under it instead of
        // Milk.
        Dm.AsignarTipoPersonaje(3);
        Jugar(2);
        Assert.True(Activo("Water"));
        Assert.False(Activo("Milk"));
        Assert.Equal("Water", PlayerT.parent.name);
        Anfitrion.Toque();
        Esperar(0.04f);
        Assert.Equal(0.4f, Objeto("Cara").transform.localPosition.y, 3);
        // The tail's y scale tracks vertical speed divided by 10, checked to two decimals.
        Assert.Equal(Player.GetComponent<Rigidbody2D>().velocity.y / 10, Objeto("Cola").transform.localScale.y, 2);
        // A single small jump does not move the camera off 0.
        Assert.Equal(0, Camera.main.transform.position.y, 3);
        Anfitrion.Golpe("Estrella");
        Esperar(1);
        var camara = Camera.main.transform;
        // After the star lift, the camera has risen past 4.5 and the player is 0 to 6 units above
        // it. The minimum camera position equals the current one, so the camera's lower limit
        // rises with it and it cannot scroll back down.
        Assert.True(camara.position.y > 4.5f);
        Assert.InRange(PlayerT.position.y - camara.position.y, 0, 6);
        Assert.Equal(camara.position.y, Camera.main.GetComponent<CameraFollow>().minCamPos.y, 3);
        Assert.InRange(Objeto("Fondo").transform.position.y, camara.position.y - 1, camara.position.y + 1);
        Assert.Equal(0, camara.position.x, 3);
    }

    [Fact]
    public void LoDeArribaApareceAlLlegarYLoDeAbajoSeDestruye()
    {
        Nivel(2);
        // Pieces below the start are already destroyed on load, and higher pieces such as Tramo4,
        // Pinchos and Nube4 start inactive.
        Assert.Null(Buscar("Enemigos", "EnemigoCaido"));
        Assert.Null(Buscar("Paredes", "Tramo0"));
        Assert.Null(Buscar("Nubes", "Nube0"));
        Assert.False(Buscar("Paredes", "Tramo4").activeSelf);
        Assert.False(Buscar("Paredes", "Pinchos").activeSelf);
        Assert.False(Buscar("Nubes", "Nube4").activeSelf);
        Assert.True(Buscar("Nubes", "Nube3").activeSelf);
        Tocar("BotonEmpezarPartida");
        Anfitrion.Golpe("Estrella");
        Esperar(1);
        // After the star lift, the higher pieces have turned on and Nube1, now below, is gone.
        Assert.True(Buscar("Paredes", "Tramo4").activeSelf);
        Assert.True(Buscar("Nubes", "Nube4").activeSelf);
        Assert.Null(Buscar("Nubes", "Nube1"));

        // The two-argument Golpe returns true when the contact happened. Enemy1 disappears after
        // one engine step.
        Assert.True(Anfitrion.Golpe("DestructorEnemigoVoladorLateral", "Enemigo1"));
        Esperar(Motor.Paso);
        Assert.Null(Buscar("Enemigos", "Enemigo1"));
    }

    [Fact]
    public void ElLimiteDelSueloBajaEnPantallasLargas()
    {
        Nivel(2);
        // The ground limit sits at -0.4 on the default screen and drops to -1 on a 750 by 1500
        // screen.
        Assert.Equal(-0.4f, Objeto("LimiteSuelo").transform.localPosition.y, 3);
        Motor.Pantalla(750, 1500);
        Nivel(2);
        Assert.Equal(-1, Objeto("LimiteSuelo").transform.localPosition.y, 3);
        // un teléfono en español escribe la coma decimal
        var cultura = System.Globalization.CultureInfo.CurrentCulture;
        // The result must stay -1 under es-ES, so the value does not depend on the comma decimal
        // separator.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
        try
        {
            Nivel(2);
            Assert.Equal(-1, Objeto("LimiteSuelo").transform.localPosition.y, 3);
        }
        finally { System.Globalization.CultureInfo.CurrentCulture = cultura; }
    }

    [Fact]
    public void ElEnemigoQuePatrullaVaYVieneSinPasarSuVelocidad()
    {
        Jugar(2);
        var e1 = Objeto("Enemigo1");
        float min = float.MaxValue, max = float.MinValue;
        // Over 300 frames the patrol must reach at least 2 and -2 in x. Its horizontal speed must
        // never exceed 2.07.
        for (int i = 0; i < 300; i++)
        {
            Motor.Frame();
            min = Math.Min(min, e1.transform.position.x);
            max = Math.Max(max, e1.transform.position.x);
            Assert.InRange(Math.Abs(e1.GetComponent<Rigidbody2D>().velocity.x), 0, 2.07f);
        }
        Assert.True(max >= 2 && min <= -2);
        // Once the player dies, the patrolling enemy's horizontal speed is set to 0.
        Anfitrion.Golpe("Limites");
        Esperar(0.1f);
        Assert.Equal(0, e1.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void LasParedesSeCierranYElEncadenadoSeLanzaYVuelve()
    {
        Jugar(2);
        var cara = Objeto("CaraEncadenado").GetComponent<Animator>();
        // The chained enemy starts already launched, with its face showing Impulsando, and is off
        // its resting point. After 1.2 s the animation flag is off again.
        Assert.True(cara.GetBool("Impulsando"));
        Assert.NotEqual(new Vector3(-2, 1.5f, 0), Objeto("EnemigoEncadenado").transform.position);
        Esperar(1.2f);
        Assert.False(cara.GetBool("Impulsando"));
        // The left wall starts at -3. After the lift, both walls of Enemigo4 have closed to x 0.
        Assert.Equal(-3, Objeto("ParedIzquierda").transform.position.x, 3);
        Anfitrion.Golpe("Estrella");
        Esperar(0.5f);
        Assert.Equal(0, Buscar("Enemigo4", "ParedIzquierda").transform.position.x, 3);
        Assert.Equal(0, Buscar("Enemigo4", "ParedDerecha").transform.position.x, 3);
    }

    [Fact]
    public void ElTiradorDisparaCuandoElJugadorEstaCerca()
    {
        Nivel(2);
        Esperar(1.2f);
        // The shooter does not fire while the level is waiting for start. After start, it fires a
        // ball tagged EnemigoDisparo that falls with negative y velocity.
        Assert.False(Activo("Bola(Clone)"));
        Tocar("BotonEmpezarPartida");
        Esperar(1.1f);
        Assert.True(Objeto("Canon").GetComponent<Animator>().GetBool("Disparar"));
        var bola = Objeto("Bola(Clone)");
        Assert.Equal("EnemigoDisparo", bola.tag);
        Assert.True(bola.GetComponent<Rigidbody2D>().velocity.y < 0);
    }

    [Fact]
    public void ElJefeEntraALos16MetrosSeRieDelMuertoYDestruyeEnemigos()
    {
        Jugar(2);
        Esperar(1);
        // The boss waits at -9 with its face partly visible, alpha between 0.3 and 1.
        Assert.Equal(-9, Objeto("EnemigoJefe1").transform.position.y, 3);
        Assert.InRange(Objeto("CaraJefe").GetComponent<SpriteRenderer>().color.a, 0.3f, 1);
        Anfitrion.Golpe("Estrella");
        Esperar(1.1f);
        Assert.True(PlayerT.position.y >= 16);
        var jefe = Objeto("EnemigoJefe1").transform;
        bool detras = false;
        for (int i = 0; i < 150 && !detras; i++)
        {
            // Frames are advanced for up to 150 steps, with a tap every eighth frame to keep the
            // player climbing. The loop stops once the boss is above 5 and 6.5 to 10 units below
            // the player.
            if (i % 8 == 0) Anfitrion.Toque(); else Motor.Frame();
            float distancia = PlayerT.position.y - jefe.position.y;
            detras = jefe.position.y > 5 && distancia >= 6.5f && distancia <= 10;
        }
        Assert.True(detras);

        var rueda = Objeto("Rueda");
        Assert.True(Anfitrion.Golpe("EnemigoJefe1", "Rueda"));
        // A hit on the boss's wheel hides it at once. The collider is gone one step later, so it
        // cannot be hit again.
        Assert.Equal(0, rueda.GetComponent<SpriteRenderer>().color.a);
        Esperar(Motor.Paso);
        Assert.Null(rueda.GetComponent<Collider2D>());

        Esperar(1.5f);
        // When the player dies, the boss face switches to Sonriendo and its audio clip becomes
        // "risa".
        Anfitrion.Golpe("Limites");
        Esperar(0.1f);
        Assert.True(Objeto("CaraJefe").GetComponent<Animator>().GetBool("Sonriendo"));
        Assert.Equal("risa", Objeto("EnemigoJefe1").GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void LaSierraVaYVieneConPausasYSeLlenaDeSangre()
    {
        Nivel(2, 0.2f);
        // The saw starts at x 0 and is at x 3 after 2.1 s, while its wheel keeps turning.
        Assert.Equal(0, Objeto("Sierra").transform.position.x, 3);
        Esperar(2.1f);
        Assert.Equal(3, Objeto("Sierra").transform.position.x, 3);
        float giro = Giro("Rueda");
        Esperar(0.1f);
        Assert.NotEqual(giro, Giro("Rueda"));

        Tocar("BotonEmpezarPartida");
        // Touching the wheel after start kills the player. Within 0.3 s the blood sprite is fully
        // opaque and the wheel sprite is hidden.
        Anfitrion.Golpe("Rueda");
        Assert.True(Player.DevuelveMuerto());
        Esperar(0.3f);
        Assert.Equal(1, Objeto("Sangre").GetComponent<SpriteRenderer>().color.a, 2);
        Assert.Equal(0, Objeto("Rueda").GetComponent<SpriteRenderer>().color.a);
    }

    [Fact]
    public void LasPlataformasCrecenYMenguanYCedenAlInvencible()
    {
        Nivel(2, 0.3f);
        // Platform scale runs from 0.1 up to 2 and back to 0.1. Both halves of the double platform
        // move in step, while in the X2 and X3 groups the first of the compared pairs is ahead of
        // the second.
        Assert.Equal(0.1f, EscalaY("PlataformaDobleMovible", 0), 3);
        Tocar("BotonEmpezarPartida");
        Esperar(0.8f);
        float creciendo = EscalaY("PlataformaDobleMovible", 0);
        Assert.InRange(creciendo, 0.2f, 1.99f);
        Assert.Equal(creciendo, EscalaY("PlataformaDobleMovible", 1), 3);
        Assert.True(EscalaY("PlataformaDobleMovibleX2", 0, 0) > EscalaY("PlataformaDobleMovibleX2", 1, 0));
        Assert.True(EscalaY("PlataformaDobleMovibleX3", 1, 0) > EscalaY("PlataformaDobleMovibleX3", 2, 0));
        Esperar(0.5f);
        Assert.Equal(2, EscalaY("PlataformaDobleMovible", 0), 3);
        Esperar(1.5f);
        Assert.Equal(0.1f, EscalaY("PlataformaDobleMovible", 0), 3);

        // The star lift lets the platform grow again. Touching Contacto while invincible sets the
        // contact flag and makes the platform shrink from its size at that moment.
        Anfitrion.Golpe("Estrella");
        Esperar(0.8f);
        Assert.True(EscalaY("PlataformaDobleMovible", 0) > 0.1f);
        Anfitrion.Golpe("Contacto");
        Assert.True(Objeto("PlataformaDobleMovible").GetComponent<PlataformaDobleMovible>().DevuelveContactoPlayer());
        float alContacto = EscalaY("PlataformaDobleMovible", 0);
        Esperar(0.1f);
        Assert.True(EscalaY("PlataformaDobleMovible", 0) < alContacto);
    }

    [Fact]
    public void BloquesVientoYGiroSeAnimanHastaQueMuereElJugador()
    {
        Nivel(2, 2);
        // The wind starts inactive and turns on with the rest of the level once it is reached.
        Assert.False(Buscar("Enemigos", "Viento").activeSelf);
        Tocar("BotonEmpezarPartida");
        Anfitrion.Golpe("Estrella");
        Esperar(1);
        bool visto = false, oculto = false;
        var barra = Objeto("BarraClara").transform;
        var alturas = new System.Collections.Generic.HashSet<float>();
        // Over 75 frames the blocks must be seen both shown and hidden, and the bar must take
        // exactly 3 distinct heights.
        for (int i = 0; i < 75; i++)
        {
            Motor.Frame();
            if (Buscar("BloquesRedondosIndividual", "Bloques1").activeSelf) visto = true; else oculto = true;
            alturas.Add(barra.localPosition.y);
        }
        Assert.True(visto && oculto);
        Assert.Equal(3, alturas.Count);
        float giro = Giro("Rotacion");
        Esperar(0.1f);
        Assert.NotEqual(giro, Giro("Rotacion"));

        // After death the wind force is 0, and the blocks and the bar keep the state they had at
        // the moment of death for the next 1.5 s.
        Anfitrion.Golpe("Limites");
        Esperar(0.1f);
        Assert.Equal(0, Objeto("Viento").GetComponent<AreaEffector2D>().forceMagnitude);
        bool bloques = Buscar("BloquesRedondosIndividual", "Bloques1").activeSelf;
        float y = barra.localPosition.y;
        Esperar(1.5f);
        Assert.Equal(bloques, Buscar("BloquesRedondosIndividual", "Bloques1").activeSelf);
        Assert.Equal(y, barra.localPosition.y);
    }

    [Fact]
    public void ElUltimoNivelDaLasGracias()
    {
        Nivel(Escenas.UltimoNivel);
        Assert.Equal("Thanks for playing!", Texto("MensajeFinal1"));
        Assert.Equal("More levels coming very soon!", Texto("MensajeFinal2"));
        // After the final level, the next scene is MenuInicio.
        Assert.Equal("MenuInicio", UnityEngine.Object.FindObjectOfType<GameControl>().siguienteLevel);
    }
}
