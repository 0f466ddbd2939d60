/*
 * Runs the skin shop: bought flags and the selected index live in PlayerPrefs, a preview index
 * steps through skins, and each change is pushed to every Customizer in targets and to the buy or
 * select buttons. skinsObjects is indexed like skins, and the camera glides toward the
 * "#MenuCamTarget" child of the previewed skin object. Awake loads the prefs, then Start caches
 * the camera and sets the first target.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SkinsShop : MonoBehaviour
{
    private static SkinsShop instance;

    public Transform[] skinsObjects;

    public ShopUI shopUI;

    public Skin[] skins;

    public Customizer mainCustomizer;

    public Customizer[] targets;

    public int selectedSkin;
    public int previewSkin;

    private Transform cameraTransform;
    private Transform cameraTarget;

    /// <summary>
    /// Lazily finds and caches the scene's SkinsShop on first access.
    /// </summary>
    public static SkinsShop Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<SkinsShop>();
            }

            return instance;
        }
    }

    private void Awake()
    {
        LoadPlayerPrefs();
    }

    private void Start()
    {
        cameraTransform = Camera.main.transform;
        UpdateScreen();
    }

    private void Update()
    {
        // Runs every frame, so cameraTarget must be set first; Start does that through
        // UpdateScreen.
        LerpCam(cameraTarget);
    }

    public void Reset()
    {
        LoadPlayerPrefs();
        UpdateScreen();
    }

    void OnEnable()
    {
        // On the first enable Start has not yet cached the camera, so only later enables snap it 5
        // units behind and 1 below the target, with 30 degrees less X rotation.
        if (cameraTransform != null)
        {
            cameraTarget = skinsObjects[previewSkin].Find("#MenuCamTarget");
            cameraTransform.position = cameraTarget.position - cameraTarget.forward * 5f - cameraTarget.up * 1f;
            cameraTransform.eulerAngles = cameraTarget.eulerAngles - Vector3.right * 30;
        }
    }

    void LoadPlayerPrefs()
    {
        // Skin 0 is always owned, so its saved key is never read; others use keys like
        // "skin_3bought", and an unsaved selection reads 0.
        skins[0].bought = true;
        for (int i = 1; i < skins.Length; i++)
        {
            skins[i].bought = PlayerPrefs.GetInt("skin_" + i + "bought") != 0;
        }

        selectedSkin = PlayerPrefs.GetInt("selectedSkin");
        previewSkin = selectedSkin;
    }

    void SavePlayerPrefs()
    {
        for (int i = 0; i < skins.Length; i++)
        {
            PlayerPrefs.SetInt("skin_" + i + "bought", skins[i].bought ? 1 : 0);
        }
        PlayerPrefs.SetInt("selectedSkin", selectedSkin);
    }

    void PreviewSkin()
    {
        foreach (var target in targets)
        {
            target.SetSkin(previewSkin);
        }

        UpdateScreen();
    }

    public void BuySkin()
    {
        if (!skins[previewSkin].bought)
        {
            if (GameController.Instance.Buy(skins[previewSkin].price))
            {
                LANRIDORFlurry.Instance.pSetEventKeyVal("Skin bought", previewSkin.ToString());
                skins[previewSkin].bought = true;
                GBNHZshow.Instance.Show("buyitem");
            }
            
        }

        // An owned skin, whether just bought or owned before, becomes the selection, so the same
        // call serves as Select.
        if (skins[previewSkin].bought)
        {
            selectedSkin = previewSkin;
        }

        // Saved even when the purchase fails.
        SavePlayerPrefs();

        UpdateScreen();
    }

    void UpdateScreen()
    {
        for (int i = 0; i < targets.Length; i++)
        {
            targets[i].SetSkin(previewSkin);
        }

        if (skins[previewSkin].bought)
        {
            bool isSelected = previewSkin == selectedSkin;

            shopUI.selectButton.SetActive(true);
            shopUI.buyButton.SetActive(false);
            shopUI.selectText.text = isSelected ? "Selected" : "Select";
        }
        else
        {
            shopUI.selectButton.SetActive(false);
            shopUI.buyButton.SetActive(true);
            shopUI.priceText.text = "BUY FOR " + skins[previewSkin].price;
        }

        // Hiding Prev on the first skin and Next on the last matches the bounds that PrevSkin and
        // NextSkin enforce.
        shopUI.prevButton.SetActive(previewSkin != 0);
        shopUI.nextButton.SetActive(previewSkin != (skins.Length - 1));

        cameraTarget = skinsObjects[previewSkin].Find("#MenuCamTarget");
    }

    void LerpCam(Transform target)
    {
        // Unscaled time keeps the camera moving while timeScale is 0; at 60 fps each frame covers
        // about 13% of the remaining distance.
        cameraTransform.position = Vector3.Lerp(cameraTransform.position, target.position, Time.unscaledDeltaTime * 8);
        cameraTransform.rotation = Quaternion.Lerp(cameraTransform.rotation, target.rotation, Time.unscaledDeltaTime * 4);
    }

    public void PrevSkin()
    {
        if (previewSkin > 0)
        {
            previewSkin--;
        }

        UpdateScreen();
    }
    public void NextSkin()
    {
        if (previewSkin < (skins.Length - 1))
        {
            previewSkin++;
        }

        UpdateScreen();
    }
}

[Serializable]
public class Skin
{
    public bool bought;
    public int price;
}

[Serializable]
public class ShopUI
{
    public Text priceText;
    public GameObject buyButton;
    public GameObject selectButton;
    public Text selectText;
    public GameObject nextButton;
    public GameObject prevButton;
}
