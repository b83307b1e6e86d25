/*
 * Loads a level scene by name through SceneManager.LoadScene, with one parameterless public method
 * per level from Level1 to Level20, so each can be bound to a UI event that passes no arguments.
 * Each call replaces the current scene, and the name must match a scene in the build settings or
 * the load fails.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuNiveles : MonoBehaviour {
    /// <summary>
    /// The method number and the scene-name suffix match, so adding a level means adding a method
    /// and a scene named to the same pattern.
    /// </summary>
    public void CargarLevel1() {
        SceneManager.LoadScene("Level1");
    }

    public void CargarLevel2() {
        SceneManager.LoadScene("Level2");
    }

    public void CargarLevel3() {
        SceneManager.LoadScene("Level3");
    }

    public void CargarLevel4() {
        SceneManager.LoadScene("Level4");
    }

    public void CargarLevel5() {
        SceneManager.LoadScene("Level5");
    }

    public void CargarLevel6() {
        SceneManager.LoadScene("Level6");
    }

    public void CargarLevel7() {
        SceneManager.LoadScene("Level7");
    }

    public void CargarLevel8() {
        SceneManager.LoadScene("Level8");
    }

    public void CargarLevel9() {
        SceneManager.LoadScene("Level9");
    }

    public void CargarLevel10() {
        SceneManager.LoadScene("Level10");
    }

    public void CargarLevel11() {
        SceneManager.LoadScene("Level11");
    }

    public void CargarLevel12() {
        SceneManager.LoadScene("Level12");
    }

    public void CargarLevel13() {
        SceneManager.LoadScene("Level13");
    }

    public void CargarLevel14() {
        SceneManager.LoadScene("Level14");
    }

    public void CargarLevel15() {
        SceneManager.LoadScene("Level15");
    }

    public void CargarLevel16() {
        SceneManager.LoadScene("Level16");
    }

    public void CargarLevel17() {
        SceneManager.LoadScene("Level17");
    }

    public void CargarLevel18() {
        SceneManager.LoadScene("Level18");
    }

    public void CargarLevel19() {
        SceneManager.LoadScene("Level19");
    }

    public void CargarLevel20() {
        SceneManager.LoadScene("Level20");
    }
}
