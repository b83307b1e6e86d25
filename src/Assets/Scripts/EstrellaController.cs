/*
 * Decides once, at Start, whether this star object stays, by switching its GameObject off when the
 * rules for the current level say so. The level number comes from GameControl.index; the attempt
 * count, assisted-mode flag and per-level star flags come from DataManager. Assisted mode always
 * hides the star. Listed levels hide it until a minimum attempt count is reached, or once its star
 * has been used. Levels not listed keep it.
 */
using UnityEngine;

public class EstrellaController : MonoBehaviour
{
    //LEER, este script quita la estrella si es un nivel donde es imposible tenerla o facil no vas a completarlo, por lo que queda solo como reto, para todos los usuarios, ademas de usarla si la has usado antes en el nivel, solo 1 estrella por nivel si fallas o completas

    private GameControl _gc;
    private DataManager _dm;

    /// <summary>
    /// GameControl and DataManager must both be present, because CompruebaQuitarEstrella uses them
    /// without null checks.
    /// </summary>
    void Start()
    {
        if (FindObjectOfType(typeof(GameControl)))
        {
            _gc = (GameControl)FindObjectOfType(typeof(GameControl));
        }
        if (FindObjectOfType(typeof(DataManager)))
        {
            _dm = (DataManager)FindObjectOfType(typeof(DataManager));
        }

        CompruebaQuitarEstrella();
    }

    /// <summary>
    /// A level's star flag is read at slot index - 1; for level 9 that is
    /// DevuelveEstrellaUsadaNivel(8).
    /// </summary>
    private void CompruebaQuitarEstrella()
    {
        bool quitarEstrella = false;

        // Checked first, so assisted mode hides the star on every level whatever the attempts or
        // flags.
        if (_dm.DevuelveModoAsistido())
        {
            quitarEstrella = true;
        }
        else if (_gc.index == 3)
        {
            // Levels 3, 5, 15, 17 and 21 share this rule: the star is hidden on attempt 1, and
            // from attempt 2 on only while its flag is 1. So it appears from the second attempt if
            // it has not been used.
            if (_dm.DevuelveIntentos() == 1)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 5)
        {
            if (_dm.DevuelveIntentos() == 1)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 6)
        {
            // Levels 6, 11, 19, 24 and 31 have no attempt threshold: the star shows on any attempt
            // until its flag is 1.
            if (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1)
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 9)
        {
            // Worked case for level 9: attempt 4 hides the star, while attempt 5 shows it if slot
            // 8 is 0 and hides it if slot 8 is 1.
            if (_dm.DevuelveIntentos() < 5)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 5 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 11)
        {
            if (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1)
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 12)
        {
            // Levels 12, 14, 27 and 28 use the same scheme with a threshold of 3 attempts.
            if (_dm.DevuelveIntentos() < 3)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 3 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 14)
        {
            if (_dm.DevuelveIntentos() < 3)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 3 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 15)
        {
            if (_dm.DevuelveIntentos() == 1)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 17)
        {
            if (_dm.DevuelveIntentos() == 1)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 19)
        {
            if (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1)
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 21)
        {
            if (_dm.DevuelveIntentos() == 1)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 24)
        {
            if (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1)
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 27)
        {
            if (_dm.DevuelveIntentos() < 3)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 3 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 28)
        {
            if (_dm.DevuelveIntentos() < 3)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 3 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 31)
        {
            if (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1)
            {
                quitarEstrella = true;
            }
        }
        else if (_gc.index == 33)
        {
            // Level 33 uses a threshold of 2. Since attempts start at 1, this matches the ==1 test
            // used by levels 3, 5, 15, 17 and 21.
            if (_dm.DevuelveIntentos() < 2)
            {
                quitarEstrella = true;
            }
            if (_dm.DevuelveIntentos() >= 2 && (_dm.DevuelveEstrellaUsadaNivel(((int)_gc.index) - 1) == 1))
            {
                quitarEstrella = true;
            }
        }

        if (quitarEstrella)
        {
            // Deactivating the GameObject removes the star and stops this script too; nothing here
            // turns it back on.
            gameObject.SetActive(false);
        }


    }




}
