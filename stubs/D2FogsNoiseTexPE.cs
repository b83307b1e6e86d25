// Sustituto de UB.D2FogsNoiseTexPE: efecto de niebla de la cámara de un paquete de assets. Aquí no hace nada.
namespace UB
{
    public class D2FogsNoiseTexPE : UnityEngine.Behaviour { }
}
