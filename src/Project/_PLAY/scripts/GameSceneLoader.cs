/*
 * Loads the scene named "Game" a quarter second after this object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameSceneLoader : MonoBehaviour {

    void Start() {
        Invoke("LoadMainGame", 0.25f);
    }

    void LoadMainGame() {
        SceneManager.LoadScene("Game");
    }
}
