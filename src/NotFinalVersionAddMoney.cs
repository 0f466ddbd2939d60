/*
 * Destroys its own GameObject on Start. Its public methods add eggs to GameController's
 * eggAmountMax, or wipe every PlayerPrefs key and reload the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NotFinalVersionAddMoney : MonoBehaviour
{
    void Start()
    {
        Destroy(this.gameObject);
    }
    public void AddMoney(int count)
    {
        GameController.Instance.eggAmountMax += count;
    }

    public void ClearPlayerPrefs()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene(Application.loadedLevel);
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
