/*
 * Whenever the window is enabled, its two labels show the stored best race and total tries; keys
 * never saved read as 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceStatsWindow : MonoBehaviour
{
    public Text bestRaceText;
    public Text totalTries;

    public Text gainedText;

    private void OnEnable(){
        bestRaceText.text = PlayerPrefs.GetInt("bestRace").ToString();
        totalTries.text = PlayerPrefs.GetInt("totalTries").ToString();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
