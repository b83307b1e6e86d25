/*
 * Makes a turret enemy fire a projectile at a fixed interval while the player is inside a vertical
 * band around it. Start caches components and schedules CompruebaDisparar. Each call checks the
 * player's state and the band, triggers the firing animation and spawns one projectile through
 * Disparar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemigoTiradorController : MonoBehaviour
{
    public GameObject _bola;
    public float fuerzaDisparo = 200;
    public float cadenciaDisparo = 1;
    public float alturaArea = 4;

    private Animator _anim;
    private PlayerController _player;
    private AudioSource _sonido;

    // Start is called before the first frame update
    void Start()
    {
        _sonido = GetComponent<AudioSource>();
        _anim = transform.GetChild(0).GetComponent<Animator>();

        if (FindObjectOfType(typeof(PlayerController)))
        {
            _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
        }

        // The first check runs after cadenciaDisparo seconds, then once every cadenciaDisparo
        // seconds.
        InvokeRepeating("CompruebaDisparar", cadenciaDisparo, cadenciaDisparo);
    }

    private void CompruebaDisparar()
    {

        // Looks the player up again when none is cached, so a player that appears after Start is
        // still found.
        if (!_player)
        {
            if (FindObjectOfType(typeof(PlayerController)))
            {
                _player = (PlayerController)FindObjectOfType(typeof(PlayerController));
            }
        }

        if (_player && !_player.DevuelveMuerto() && !_player.DevuelveNivelCompletado() && !_player.DevuelvePausado() && _player.GetComponent<Rigidbody2D>().gravityScale > 0)
        {
            if (transform.position.y - _player.transform.position.y < alturaArea && transform.position.y - _player.transform.position.y > -alturaArea)
            {
                _anim.SetTrigger("Disparar");
                StartCoroutine(Disparar());
            }
        }
    }

    IEnumerator Disparar()
    {
        if (_sonido)
        {
            _sonido.Play();
        }

        GameObject bola = Instantiate(_bola, new Vector3(0, 0, 0), Quaternion.identity);

        bola.transform.position = new Vector3(transform.GetChild(0).position.x, transform.GetChild(0).position.y - 0.1f, transform.GetChild(0).position.z);

        // The direction is the offset from this object to its first child, expressed in that
        // child's local axes. Atan2 gives its angle in radians, which is converted to degrees for
        // AngleAxis. For example, a child straight to the right and unrotated gives angle 0, so
        // the push is along +x with magnitude fuerzaDisparo.
        Vector3 directionAngle = transform.GetChild(0).position - transform.position;
        directionAngle = transform.GetChild(0).InverseTransformDirection(directionAngle);
        float angle = Mathf.Atan2(directionAngle.y, directionAngle.x) * 57.2957795f;
        Vector3 direction = Quaternion.AngleAxis(angle, Vector3.forward) * Vector3.right;
        bola.GetComponent<Rigidbody2D>().AddForce(direction * fuerzaDisparo);

        yield return null;
    }
}
