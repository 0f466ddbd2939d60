/*
 * Fetches a Heyzap incentivized ad on creation, then polls in unscaled time and shows the ad as
 * soon as it is available. If none arrives within 3.5 s it gives up. Either way it ends the
 * button's loading state and destroys itself. While the ad is shown, time and audio are paused,
 * and when it hides GetReward runs.
 */
using UnityEngine;
using Heyzap;

public class GBNHZshowReward : MonoBehaviour
{
    public GameObject btn;
    public int rewardType;
    private bool isPause;
    private float t;
    private float loadtime = 3.5f;
    private float updatetime = 10000f;

    void Awake()
    {
        loadtime = 3.5f;
        updatetime = 10000f;
        ShowReward();
    }

    void GetReward()
    {
        if (rewardType == 0)
            GameController.Instance.Reward();
    }

    void Start()
    {
        HZIncentivizedAd.AdDisplayListener listener = (string adState, string adTag) =>
        {
            if (adState.Equals("show"))
                PauseOn();
            if (adState.Equals("hide"))
            {
                PauseOff();
                GetReward();
            }
        };
        HZIncentivizedAd.SetDisplayListener(listener);
    }

    void PauseOn()
    {
        // Records whether the game was already paused, so that PauseOff restores that pause
        // instead of resuming play.
        if (Time.timeScale == 0f)
            isPause = true;
        Time.timeScale = 0f;
        AudioListener.volume = 0f;
    }

    void PauseOff()
    {
        Time.timeScale = 1f;
        if (isPause)
        {
            Time.timeScale = 0f;
            isPause = false;
        }
        AudioListener.volume = 1f;
    }

    public void ShowReward()
    {
        t = loadtime;
        HZIncentivizedAd.Fetch();
    }

    void Update()
    {
        t -= Time.unscaledDeltaTime;
        // Availability is checked only once t drops below 2, which is 1.5 s after the fetch.
        if (t < 2f)
        {
            if (t < 0f)
            {
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
                return;
            }
            if (HZIncentivizedAd.IsAvailable())
            {
                t = updatetime;
                HZIncentivizedAd.Show();
                btn.GetComponent<GBNHZbtnReward>().EndLoading();
                Destroy(gameObject);
            }
        }
    }
}
