/*
 * Holds the whole save state as public fields of a serializable class, so a serializer can write
 * and read the object in one piece. The constructor only copies each argument into the field of
 * the same name. The two lists are kept by reference, so later changes to the lists passed in also
 * show here. The three time fields are plain strings, and their format is set by whoever fills
 * them.
 */
using System;
using System.Collections.Generic;

//Datos del archivo de guardado, los escribe y los lee el DataManager
[Serializable]
public class GameData
{
    public int vidas;
    public string levelActual;
    public int monedasTotales;
    public List<int> personajesDesbloqueados;
    public List<int> personajesComprados;
    public int personajeSeleccionado;
    public bool publicidadQuitada;
    public bool oferta1Comprada;
    public bool vidasInfinitas;
    public string tiempoBloqueoPubliMonedas;
    public string tiempoPremio;
    public string tiempoSinVidas;
    public bool rateMostrado;
    public bool tutorialMostrado;
    public bool iconoNotificacionMenuPersonaje;
    public bool explicacionMenuPersonaje;

    /// <summary>
    /// Takes sixteen parameters in a fixed order. Many neighbours share a type, for example the
    /// four trailing bools and the three time strings. Swapping two of them still compiles and
    /// silently saves the wrong values, so callers must keep this exact order.
    /// </summary>
    public GameData(int vidas, string levelActual, int monedasTotales, List<int> personajesDesbloqueados, List<int> personajesComprados, int personajeSeleccionado, bool publicidadQuitada, bool oferta1Comprada, bool vidasInfinitas, string tiempoBloqueoPubliMonedas, string tiempoPremio, string tiempoSinVidas, bool rateMostrado, bool tutorialMostrado, bool iconoNotificacionMenuPersonaje, bool explicacionMenuPersonaje)
    {
        this.vidas = vidas;
        this.levelActual = levelActual;
        this.monedasTotales = monedasTotales;
        this.personajesDesbloqueados = personajesDesbloqueados;
        this.personajesComprados = personajesComprados;
        this.personajeSeleccionado = personajeSeleccionado;
        this.publicidadQuitada = publicidadQuitada;
        this.oferta1Comprada = oferta1Comprada;
        this.vidasInfinitas = vidasInfinitas;
        this.tiempoBloqueoPubliMonedas = tiempoBloqueoPubliMonedas;
        this.tiempoPremio = tiempoPremio;
        this.tiempoSinVidas = tiempoSinVidas;
        this.rateMostrado = rateMostrado;
        this.tutorialMostrado = tutorialMostrado;
        this.iconoNotificacionMenuPersonaje = iconoNotificacionMenuPersonaje;
        this.explicacionMenuPersonaje = explicacionMenuPersonaje;
    }
}
