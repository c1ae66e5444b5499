using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The loading of the first scene: steps GameGlobal.InitCompment once a frame from 0 to 100 and
/// shows the progress on the loading page. Also gives the loading pages their random tips, read
/// from tips.txt (one a line) in the streaming assets, so they need no config to be loaded yet.
/// </summary>
public class GameUpdater : MonoBehaviour
{
    public const string TIPS_FILE = "tips.txt";

    public bool IsLocal;
    public GameLoadScene LoadingUI;

    private int mProcess;
    private static List<string> sTips;

    public int Process { get { return mProcess; } }
    public bool IsFinish { get { return mProcess >= 100; } }

    /// <summary>
    /// An empty text when there are no tips.
    /// </summary>
    public static string GetRandomTip()
    {
        if (sTips == null)
        {
            sTips = new List<string>();
            string path = Path.Combine(Application.streamingAssetsPath ?? "", TIPS_FILE);
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    if (line.Trim().Length > 0)
                        sTips.Add(line.Trim());
                }
            }
        }
        if (sTips.Count == 0)
            return string.Empty;
        return sTips[Random.Range(0, sTips.Count)];
    }

    void Start()
    {
        if (LoadingUI == null && GameGlobal.Instance != null)
            LoadingUI = GameGlobal.Instance.LoadingUI;
        ShowProcess();
    }

    void Update()
    {
        if (GameGlobal.Instance == null || IsFinish)
            return;
        mProcess = GameGlobal.Instance.InitCompment(IsLocal, mProcess);
        ShowProcess();
        if (IsFinish)
            enabled = false;
    }

    private void ShowProcess()
    {
        if (LoadingUI != null)
            LoadingUI.Percent = Mathf.Min(mProcess, 100) / 100f;
    }
}
