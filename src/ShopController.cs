/*
 * Mirrors GameController's eggAmountMax into a label and shows objectToShow only while this shop
 * is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopController : MonoBehaviour
{
    public Text moneyCount;
    public GameObject objectToShow;
    /// <summary>
    /// Starting at -1 forces the first Update to write the label unless eggAmountMax is itself -1.
    /// </summary>
    private int money = -1;
    void Update()
    {
        if (GameController.Instance.eggAmountMax != money)
        {
            money = GameController.Instance.eggAmountMax;
            moneyCount.text = money.ToString();
        }
    }
    void OnEnable()
    {
        objectToShow.SetActive(true);
    }
    void OnDisable()
    {
        objectToShow.SetActive(false);
    }
}
