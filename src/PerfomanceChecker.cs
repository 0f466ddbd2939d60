using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class PerfomanceChecker : MonoBehaviour
{
    private static PerfomanceChecker instance;

    public static PerfomanceChecker Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PerfomanceChecker>();
                if (instance == null)
                {
                    instance = new GameObject("PerfomanceChecker", typeof(PerfomanceChecker)).GetComponent<PerfomanceChecker>();
                }
            }
            return instance;
        }
    }

    [SerializeField]
    int perfomanceGrade;
    public static int PerfomanceGrade
    {
        get { return Instance.perfomanceGrade; }
    }

    public bool isLowFps, isVeryLowFps;

    void Start()
    {
        // Сброс родителя, чтобы исключить ошибку вызова OnDestroy в случае перезагрузки сцены
        transform.parent = null;

        // Увеличаем ограничение по fps
        Application.targetFrameRate = 200;

        // Получаем плохо или y нас фпс
        perfomanceGrade = PlayerPrefs.GetInt("PerfomanceGrade", 0);
        UpdatePerfomanceGrade();

        StartCoroutine(CheckPerfomanceGrade());
    }


    /// <summary>
    /// A grade drop needs under 290 frames in 10 seconds, which is below about 29 fps.
    /// </summary>
    IEnumerator CheckPerfomanceGrade()
    {
        // 3 секунда до первой проверки, чтобы пропускать сцену логотипа
        yield return new WaitForSeconds(3);

        float frames = Time.frameCount;
        // Starting 10000 frames back means the first pass can never lower the grade. It only sets
        // the baseline.
        float lastFramesCount = Time.frameCount - 10000;
        while (true)
        {
            frames = Time.frameCount;

            // Проверяем кадры, уставнавливаем ограничение на 290 кадров
            if (frames - lastFramesCount < 290)
            {
                Debug.Log(frames - lastFramesCount + " frames per 10 seconds");

                perfomanceGrade++;

                // Saved right away, so the next launch starts at the lowered grade.
                PlayerPrefs.SetInt("PerfomanceGrade", perfomanceGrade);

                UpdatePerfomanceGrade();

                // Ждем дополнительные 3 секунды
                yield return new WaitForSeconds(3);
            }

            // Taken after the extra wait, so frames from the settling period are not counted.
            lastFramesCount = Time.frameCount;

            // Ждем 10 секунд, чтобы собрать статистику, не мешая игровому процессу
            yield return new WaitForSeconds(10);
        }
    }

    /// <summary>
    /// Grade 0 gives a 0.02 s physics step (50 Hz). Grade 1 or higher gives 0.03 s (about 33 Hz).
    /// Grades above 1 change nothing more.
    /// </summary>
    void UpdatePerfomanceGrade()
    {
        for (int i = 0; i <= perfomanceGrade; i++)
        {
            if (i == 0) { Time.fixedDeltaTime = 0.02f; }

            if (i == 1) { Time.fixedDeltaTime = 0.03f; }
        }
    }
}
