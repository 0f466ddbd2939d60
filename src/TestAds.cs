/*
 * Shows a loading panel, fetches a cloud book by bookId and lists its characters sheet in
 * charText, and hides the panel once the GBNHZinit load listener fires, whatever its ok flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestAds : MonoBehaviour
{
    [System.Serializable]
    public class CharInfo
    {
        public string name;
        public int age;
        public float health;
    }

    [SerializeField] GameObject loadingPanel;
    [SerializeField] Text statusText;
    [SerializeField] Text charText;
    [SerializeField] string bookId;

    private void Start()
    {
        loadingPanel.SetActive(true);

        LANRIDORCloud.FetchBook(bookId, OnLoad);
        GBNHZinit.AddOnLoadListener(OnAdsLoad);
    }

    private void OnDestroy()
    {
        // Removes the listener added in Start once this object is destroyed.
        GBNHZinit.RemoveOnLoadListener(OnAdsLoad);
    }



    void OnAdsLoad(bool ok)
    {
        loadingPanel.SetActive(false);
    }

    void OnLoad(string id, bool succsess)
    {
        // Replies for other book ids fall through to the failure message.
        if (succsess && id == bookId)
        {
            CharInfo[] chars = LANRIDORCloud.ReadSheet<CharInfo>(bookId, "characters");

            charText.text = string.Empty;

            for (int i = 0; i < chars.Length; i++)
            {
                // Each row reads "index - name (age) health", with health wrapped in a red
                // rich-text color tag.
                charText.text += i + " - " + chars[i].name + " (" + chars[i].age + ") <color=red>" + chars[i].health + "</color>\n";
            }
        }
        else
        {
            charText.text = "Не удалось подключиться к облаку";
        }
    }

    public void UpdateData()
    {   
        LANRIDORCloud.FetchBook(bookId, OnLoad);
    }

    public void Restart()
    {
        SceneManager.LoadScene(0);
    }

}
