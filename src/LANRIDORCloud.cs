using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Fetches data books over HTTP. A book is a JSON object with one array of rows per sheet, read
/// from the base address in the LANRIDOR_CLOUD_URL setting (environment) as that address + id + ".json".
/// </summary>
public class LANRIDORCloud : MonoBehaviour
{
    static LANRIDORCloud instance;
    static readonly HttpClient client = new HttpClient();
    static readonly Dictionary<string, JObject> books = new Dictionary<string, JObject>();

    static LANRIDORCloud Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("LANRIDORCloud").AddComponent<LANRIDORCloud>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Calls back (id, true) once the book is fetched, or (id, false) when that fails; the callback
    /// runs in a frame, as other Unity code does.
    /// </summary>
    public static void FetchBook(string id, Action<string, bool> callback)
    {
        Instance.StartCoroutine(Instance.Fetch(id, callback));
    }

    IEnumerator Fetch(string id, Action<string, bool> callback)
    {
        string url = Environment.GetEnvironmentVariable("LANRIDOR_CLOUD_URL") + id + ".json";
        Task<JObject> task = Task.Run(async () => JObject.Parse(await client.GetStringAsync(url)));
        while (!task.IsCompleted)
        {
            yield return null;
        }
        bool ok = task.Status == TaskStatus.RanToCompletion;
        if (ok)
        {
            books[id] = task.Result;
        }
        callback(id, ok);
    }

    /// <summary>
    /// The sheet's rows, each row's values set on T's public fields of the same names.
    /// </summary>
    public static T[] ReadSheet<T>(string bookId, string sheet)
    {
        return books[bookId][sheet].ToObject<T[]>();
    }
}
