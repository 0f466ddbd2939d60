/*
 * Upgrade shop. Loads the egg balance (default 8500) and three upgrade levels from PlayerPrefs.
 * Every frame it shows the balance, the prices and the progress bars. It spends eggs on upgrades
 * capped at level 10 and saves after each purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuControler : MonoBehaviour {

	// Use this for initialization
    int lvlGlass, lvlMagnet, lvlShield;
    public int eggAmountMax;
    public Text eggsAmount;
    public Text lvlGlassPrice, lvlMagnetPrice, lvlShieldPrice;
    public Image lvlGlassFilled, lvlMagnetFilled, lvlShieldFilled;

    void Start () {
        eggAmountMax = PlayerPrefs.GetInt("eggs", 8500);
        lvlGlass = PlayerPrefs.GetInt("lvlGlass");
        lvlMagnet = PlayerPrefs.GetInt("lvlMagnet");
        lvlShield = PlayerPrefs.GetInt("lvlShield");
    }
	
	// Update is called once per frame
	void Update () {
        eggsAmount.text = eggAmountMax.ToString();
        // Prices rise 100 per level, so glass costs 500 at level 0 and 1400 at level 9.
        lvlGlassPrice.text = (500 + 100 * lvlGlass).ToString();
        lvlMagnetPrice.text = (800 + 100 * lvlMagnet).ToString();
        lvlShieldPrice.text = (250 + 100 * lvlShield).ToString();
        // Dividing by 10 makes level 10 a full bar.
        lvlGlassFilled.fillAmount = lvlGlass / 10f;
        lvlMagnetFilled.fillAmount = lvlMagnet /10f;
        lvlShieldFilled.fillAmount = lvlShield/10f;
    }

    public void _ToGame()
    {
        // Loads the scene named "game".
        Application.LoadLevel("game");
    }

    public void _SaveSus()
    {
        PlayerPrefs.SetInt("eggs", eggAmountMax);
        PlayerPrefs.SetInt("lvlGlass", lvlGlass);
        PlayerPrefs.SetInt("lvlMagnet", lvlMagnet);
        PlayerPrefs.SetInt("lvlShield", lvlShield);
        PlayerPrefs.Save();
    }

    public void _UpgradeBonuses(int id)
    {
        switch (id)
        {
            // The ids are 0 glass, 1 shield, 2 magnet; other ids do nothing.
            case 0:
                // With lvlGlass at 3 and a balance of 900, the cost is 800: the balance drops to
                // 100 and the level becomes 4.
                if (eggAmountMax >= 500 + 100 * lvlGlass && lvlGlass < 10)
                {
                    eggAmountMax -= 500 + 100 * lvlGlass;
                    lvlGlass++;
                    _SaveSus();
                }
                break;

            case 1:
                if (eggAmountMax >= 250 + 100 * lvlShield && lvlShield < 10)
                {
                    eggAmountMax -= 250 + 100 * lvlShield;
                    lvlShield++;
                    _SaveSus();
                }
                break;

            case 2:
                if (eggAmountMax >= 800 + 100 * lvlMagnet && lvlMagnet < 10)
                {
                    eggAmountMax -= 800 + 100 * lvlMagnet;
                    lvlMagnet++;
                    _SaveSus();
                }
                break;
        }
    }
}
