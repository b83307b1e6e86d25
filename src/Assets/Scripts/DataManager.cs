/*
 * Holds the player's progress for the whole run and mirrors part of it to save.dat under
 * Application.persistentDataPath. Awake keeps the first instance alive across scene loads, builds
 * 100-slot flag lists with character 0 unlocked and bought, then loads the save or writes one from
 * these defaults. Setters for saved fields rewrite the entire file through GuardarDatos. Stars per
 * level, attempts, revive price and checkpoint, death flag, canvas type, assisted mode and
 * random-unlock price live only in memory and start from their defaults on each launch.
 * CameraFollow and EstrellaController look it up with FindObjectOfType.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;

public class DataManager : MonoBehaviour {

    // Variables

    private static GameObject _instantiate; //Para el patron singleton

    //Data Game
    private int vidas = 6;
    private string level = "Level1";
    private int _monedas;
    private int precioRevivirMonedas = 100; //Precio para 1ª vez reviviendo con monedas
    private int _intentos = 1;
    /// <summary>
    /// Per-level flags read by EstrellaController: 0 means the star is unused, 1 means used. Sized
    /// to 100 in Awake; an index outside 0–99 throws ArgumentOutOfRangeException.
    /// </summary>
    private List<int> estrellasNiveles = new List<int>();
    //Personajes a desbloquear
    private List<int> personajesDesbloqueados = new List<int>();
    /// <summary>
    /// Same 0/1 per-character layout as personajesDesbloqueados. CargarDatos replaces both lists
    /// with the saved ones.
    /// </summary>
    private List<int> personajesComprados = new List<int>();
    private int tipoPersonaje; //Personaje seleccionado
    private bool publicidadQuitada;
    private bool oferta1Comprada;
    private bool vidasInfinitas;
    /// <summary>
    /// Timestamps are kept as DateTime.Now.ToString() text, so their format follows the culture in
    /// use when written. These start values hold until a save is loaded.
    /// </summary>
    private string tiempoBloqueoPubliMonedas = DateTime.Now.ToString();
    private string tiempoPremio = DateTime.Now.ToString();
    private string tiempoSinVidas = DateTime.Now.ToString();
    private bool muerto; //Controla si estas muerto o no, para revivir si ve publicida se usa
    private int precioDesbloquearPersonajeAzar = 200; //Se muestra en la tienda

    //Otros 
    private bool revivir; //Si el player ha visto checkpoint o no para revivir
    private float alturaRevivir; //Altura del checkpoint
    private int tipoCanvasRevivir; //Para saber si muestra un tipo de canvas O de otro, y no repeticion
    private bool rateMostrado;
    private bool tutorialMostrado;
    private bool iconoNotificacionMenuPersonaje;
    private bool explicacionMenuPersonaje;
    private bool modoAsistido;



    private void Awake()
    {
        // The first instance becomes the singleton and survives scene changes; any later copy is
        // destroyed.
        if (_instantiate == null)
        {
            _instantiate = this.gameObject;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            // Destroy takes effect at the end of the frame, so the rest of Awake, including
            // CargarDatos, still runs on the copy being removed.
            Destroy(this.gameObject);
        }


        LocalizationGame.setLanguaje();

        // Stars are never saved, so this list is rebuilt as 100 zeros on every launch.
        for (int i = 0; i < 100; i++)
        {
            estrellasNiveles.Add(0);
        }




        // Filled before CargarDatos so that, when no save exists, GuardarDatos writes these 100
        // zero flags, with slot 0 set just below.
        for (int i = 0; i < 100; i++)
        {
            personajesDesbloqueados.Add(0);
        }

        for (int i = 0; i < 100; i++)
        {
            personajesComprados.Add(0);
        }


        personajesDesbloqueados[0] = 1; //Asignamos el primero por defecto para que lo tengamos siemre disponible
        personajesComprados[0] = 1; //Asignamos el primero por defecto para que lo tengamos siemre disponible




        CargarDatos();
        

    }


    /// <summary>
    /// Only the fields present in GameData are restored; everything else keeps its field
    /// initializer. If the file is missing, the current defaults are saved at once.
    /// </summary>
    private void CargarDatos() {
        string path = Application.persistentDataPath + "/save.dat";
        if (File.Exists(path))
        {
            FileStream file = File.OpenRead(path);
            BinaryFormatter bn = new BinaryFormatter();
            bn.Binder = new GuardadoBinder();
            GameData data = (GameData)bn.Deserialize(file);
            file.Close();

            vidas = data.vidas;
            level = data.levelActual;
            _monedas = data.monedasTotales;
            // The loaded lists replace the ones built in Awake, so their length is whatever the
            // save holds rather than 100.
            personajesDesbloqueados = data.personajesDesbloqueados;
            personajesComprados = data.personajesComprados;
            tipoPersonaje = data.personajeSeleccionado;
            publicidadQuitada = data.publicidadQuitada;
            oferta1Comprada = data.oferta1Comprada;
            vidasInfinitas = data.vidasInfinitas;
            tiempoBloqueoPubliMonedas = data.tiempoBloqueoPubliMonedas;
            tiempoPremio = data.tiempoPremio;
            rateMostrado = data.rateMostrado;
            tiempoSinVidas = data.tiempoSinVidas;
            tutorialMostrado = data.tutorialMostrado;
            iconoNotificacionMenuPersonaje = data.iconoNotificacionMenuPersonaje;
            explicacionMenuPersonaje = data.explicacionMenuPersonaje;

        }
        else
        {
            Debug.Log("File not found");
            GuardarDatos();
        }
    }

    //Solo permite los tipos del archivo de guardado al leerlo
    private sealed class GuardadoBinder : SerializationBinder
    {
        /// <summary>
        /// Resolves the type name read from the stream and returns it only for GameData,
        /// List&lt;int&gt; or int[]. Any other name, including one Type.GetType cannot resolve
        /// (null), throws SerializationException and so aborts Deserialize in CargarDatos.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type tipo = Type.GetType(typeName + ", " + assemblyName);
            if (tipo == typeof(GameData) || tipo == typeof(List<int>) || tipo == typeof(int[]))
            {
                return tipo;
            }
            throw new SerializationException("Tipo no permitido: " + typeName);
        }
    }

    /// <summary>
    /// Packs every saved field into one GameData and writes it to save.dat. Every saving setter
    /// calls this, so each single change costs a full write.
    /// </summary>
    private void GuardarDatos()
    {
        //Comprueba si el archivo existe, si no lo crea
        string path = Application.persistentDataPath + "/save.dat";
        FileStream file;
        if (File.Exists(path))
        {
            file = File.OpenWrite(path);
        }
        else
        {
            file = File.Create(path);
        }


        //Serializa lo que hemos guardado en el archivo de guardado y ocultacion
        GameData data = new GameData(vidas, level, _monedas, personajesDesbloqueados, personajesComprados, tipoPersonaje, publicidadQuitada, oferta1Comprada, vidasInfinitas, tiempoBloqueoPubliMonedas, tiempoPremio, tiempoSinVidas, rateMostrado, tutorialMostrado, iconoNotificacionMenuPersonaje, explicacionMenuPersonaje);
        BinaryFormatter bn = new BinaryFormatter();
        bn.Serialize(file, data);
        file.Close();
    }

    

    /// <summary>
    /// Deletes save.dat if present without touching the in-memory values. The next saving setter
    /// call writes a new file from them.
    /// </summary>
    private void EliminarArchivoGuardado()
    {
        string path = Application.persistentDataPath + "/save.dat";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    //---------------------------------------------- Metodos Get y Set

    public void AsignarVidas(int cantidad) {
        vidas = cantidad;
        GuardarDatos();
    }

    /// <summary>
    /// No lower bound is enforced: 1 life minus 2 stores -1 and saves it.
    /// </summary>
    public void RestarVidas(int cantidad)
    {
        vidas = vidas - cantidad;
        GuardarDatos();
    }

    public int DevuelveVidas() {
        return this.vidas;
    }

    public void AsignarVidasInfinitas(bool valor) {
        vidasInfinitas = valor;
        GuardarDatos();
    }

    public bool DevuelveVidasInfinitas()
    {
        return vidasInfinitas;
    }



    public void AsignarLevel(string nivel)
    {
        level = nivel;
        GuardarDatos();
    }

    public string DevuelveLevel() {
        return this.level;
    }


    /// <summary>
    /// Sets flag 1 for the character. The index must be inside the list, which is 0–99 unless a
    /// loaded save holds a different length.
    /// </summary>
    public void AsignarPersonajeDesbloqueado(int tipoPersonaje) {
        personajesDesbloqueados[tipoPersonaje] = 1;
        GuardarDatos();
    }

    public int DevuelvePersonajeDesbloqueado(int tipoPersonaje) {
        return personajesDesbloqueados[tipoPersonaje];
    }


    public void AsignarPersonajeComprado(int tipoPersonaje)
    {
        personajesComprados[tipoPersonaje] = 1;
        GuardarDatos();
    }

    public int DevuelvePersonajeComprado(int tipoPersonaje)
    {
        return personajesComprados[tipoPersonaje];
    }


    public void AsignarTiempoBloqueoPubliMonedas(string tiempo) {
        this.tiempoBloqueoPubliMonedas = tiempo;
        GuardarDatos();
    }

    public string DevuelveTiempoBloqueoPubliMonedas() {
        return this.tiempoBloqueoPubliMonedas;
    }


    public void AsignarRateMostrado(bool valor)
    {
        this.rateMostrado = valor;
        GuardarDatos();
    }

    public bool DevuelveRateMostrado()
    {
        return this.rateMostrado;
    }



    public void AsignarTutorialMostrado(bool valor)
    {
        this.tutorialMostrado = valor;
        GuardarDatos();
    }

    public bool DevuelveTutorialMostrado()
    {
        return this.tutorialMostrado;
    }


    public void AsignarPublicidadQuitada(bool valor) {
        this.publicidadQuitada = valor;
        GuardarDatos();
    }

    public bool DevuelvePublicidadQuitada() {
        return publicidadQuitada;
    }


    public void AsignarNotificacionMenuPersonaje(bool valor) {
        this.iconoNotificacionMenuPersonaje = valor;
        GuardarDatos();
    }

    public bool DevuelveNotificacionMenuPersonaje() {
        return this.iconoNotificacionMenuPersonaje;
    }

    public void AsignarExplicacionMenuPersonaje(bool valor) {
        this.explicacionMenuPersonaje = valor;
        GuardarDatos();
    }

    public bool DevuelveExplicacionMenuPersonaje() {
        return explicacionMenuPersonaje;
    }

    public void AsignarTiempoSinVidas(string tiempo)
    {
        this.tiempoSinVidas = tiempo;
        GuardarDatos();
    }

    public string DevuelveTiempoSinVidas()
    {
        return this.tiempoSinVidas;
    }

    public void AsignarTiempoPremio(string tiempo)
    {
        this.tiempoPremio = tiempo;
        GuardarDatos();
    }

    public string DevuelveTiempoPremio()
    {
        return this.tiempoPremio;
    }



    /// <summary>
    /// Not saved, so it is false on each launch. EstrellaController hides the star whenever it is
    /// on.
    /// </summary>
    public void AsignarModoAsistido(bool valor) {
        this.modoAsistido = valor;
    }

    public bool DevuelveModoAsistido() {
        return this.modoAsistido;
    }







    /// <summary>
    /// Sets the flag in memory only; no save is written.
    /// </summary>
    public void AsignaEstrellaUsada(int nivel) {
        estrellasNiveles[nivel] = 1;
    }
    public int DevuelveEstrellaUsadaNivel(int nivel) {
        return estrellasNiveles[nivel];
    }


    public void AsignaPrecioDesbloquearAzar(int cantidad) {
        precioDesbloquearPersonajeAzar = cantidad;
    }
    public int DevuelvePrecioDesbloquearAzar() {
        return precioDesbloquearPersonajeAzar;
    }



    public void SumarMonedas(int cantidad) {
        _monedas = _monedas + cantidad;
        GuardarDatos();
    }
    /// <summary>
    /// No balance check is made: without enough coins the total goes negative and is saved.
    /// </summary>
    public void RestarMonedas(int cantidad) {
        _monedas = _monedas - cantidad;
        GuardarDatos();
    }
    public int DevuelveMonedas() {
        return _monedas;
    }


    public void SumarPrecioRevivirMonedas(int cantidad) {
        // The check runs before adding, so the cap can be passed once. Adding 100 from the start
        // gives 200, 300, 400, 500 and then stops, while 450 plus 100 would become 550.
        if (precioRevivirMonedas < 500) { //Que al menos sume 5 veces
            precioRevivirMonedas += cantidad;
        }
    }
    public int DevuelvePrecioRevivirMonedas() {
        return precioRevivirMonedas;
    }
    public void ReiniciarPrecioRevivirMonedas() {
        precioRevivirMonedas = 100; //Resetea al minimo, es el inicial para volver a subir
    }


    /// <summary>
    /// Attempt counter, starting at 1. EstrellaController reads it to decide when the star may
    /// appear.
    /// </summary>
    public void SumarIntentos(int cantidad) {
        _intentos += cantidad;
    }
    public int DevuelveIntentos() {
        return _intentos;
    }
    public void ReiniciarIntentos()
    {
        _intentos = 1; //Se resetea a 1 siempre al empezar la partida desde menu seleccion de niveles
    }


    public void AsignarMuerto(bool valor)
    {
        muerto = valor;
    }
    public bool DevuelveMuerto()
    {
        return muerto;
    }


    public void AsignarTipoPersonaje(int valor)
    {
        this.tipoPersonaje = valor;
        GuardarDatos();
    }

    public int DevuelvePersonaje()
    {
        return this.tipoPersonaje;
    }


    /// <summary>
    /// Remembers the checkpoint's y as the height to revive at; checkPoint must not be null.
    /// </summary>
    public void AsignaRevivir(GameObject checkPoint) {
        revivir = true;
        alturaRevivir = checkPoint.transform.position.y;
    }
    public bool DevuelveRevivir() {
        return revivir;
    }
    public float DevuelveAlturaRevivir() {
        return alturaRevivir;
    }
    /// <summary>
    /// Returns to the launch state: no checkpoint and height 0.
    /// </summary>
    public void QuitarRevivir() {
        revivir = false; //Cuando llegue al final de nuevo se deshabilita hasta el proximo ckeckpoint que active revivir
        alturaRevivir = 0f;
    }



    /// <summary>
    /// There is no upper bound; AsignarTipoCanvasRevivir can set the value back.
    /// </summary>
    public void SumarTipoCanvasRevivir() {
        tipoCanvasRevivir += 1; //Va subiendo el canvas que muestra messirve para que no se puedan ver todos los canvas 1 a 1, solo el primero y acabar el nivel. 
    }

    public void AsignarTipoCanvasRevivir(int tipo) {
        this.tipoCanvasRevivir = tipo;
    }

    public int DevuelveTipoCanvasRevivir() {
        return this.tipoCanvasRevivir;
    }











}
