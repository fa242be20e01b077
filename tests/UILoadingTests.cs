/*
 * Drives UILoading through the prefab panel, string messages and Update frames, then reads text,
 * fill and visibility back from the panel's children. Debug.Log writes to Console, so redirecting
 * Console into a per-instance log lets tests check which GameManager calls were made. Because
 * xUnit builds a new instance for each test, every test gets a fresh panel and log. The panel must
 * be opened before any message, since Instance is set only when Awake runs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One class, so the tests run one at a time: UILoading's progress state is static.
/// </summary>
public class UILoadingTests
{
    GameObject panel;
    StringWriter log = new StringWriter();

    public UILoadingTests()
    {
        // Console.SetOut is process-wide, so the last constructed instance's log takes all output.
        Console.SetOut(log);
    }

    void Open()
    {
        panel = UILoadingPrefab.Instantiate();
        // AddComponent runs Awake, which sets UILoading.Instance that Send relies on.
        panel.AddComponent<UILoading>();
    }

    /// <summary>
    /// Messages that take no value get an empty string, which parameterless methods ignore.
    /// </summary>
    void Send(string message, string data = "")
    {
        UILoading.Instance.gameObject.SendMessage(message, data);
    }

    void Frame()
    {
        // Each call is one Update, which applies progress values sent since the last frame.
        panel.SendMessage("Update");
    }

    string Text(string path)
    {
        return panel.transform.Find(path).GetComponent<Text>().text;
    }

    float Fill
    {
        get { return panel.transform.Find("progress/progress").GetComponent<Image>().fillAmount; }
    }

    bool Shows(string path)
    {
        return panel.transform.Find(path).gameObject.activeSelf;
    }

    void Click(string button)
    {
        panel.transform.Find("MessageBox/Info/" + button).GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void AwakeHangsUnderFixedRootInsetAndWiresButtons()
    {
        // The inset must be set before Open, because Awake reads it. It is reset afterwards
        // because Screen.safeArea is static and would leak into later tests.
        Screen.safeArea = new Rect(44, 21, 0, 0);
        Open();
        Screen.safeArea = new Rect();
        RectTransform rect = panel.GetComponent<RectTransform>();
        Assert.Equal("UIFixedRoot", rect.parent.gameObject.name);
        Assert.Equal(new Vector2(44, 21), rect.offsetMin);
        Assert.Equal(new Vector2(-44, -21), rect.offsetMax);

        Send("UpdateFailure", "Error");
        // UpdateFailure shows the Button, and clicking it is expected to call ResetUpdate and hide
        // the box.
        Click("Button");
        Assert.Contains("GameManager.ResetUpdate", log.ToString());
        Assert.False(Shows("MessageBox"));

        Send("UpdateAsk", "1");
        Click("Start");
        Assert.Contains("GameManager.GotoUpdate", log.ToString());
        Assert.False(Shows("MessageBox"));
    }

    [Fact]
    public void ExtractProgressFillsBar()
    {
        Open();
        // 30 of 120 gives 0.25, shown as "25.00%", with the handle at x 145.
        Send("OnExtractProgress", "30,120");
        Assert.Equal(0.25f, Fill);
        Assert.Equal(145, panel.transform.Find("progress/progress/Image").localPosition.x);
        Assert.Equal("25.00%", Text("progress/progress/Image/Text"));
    }

    [Fact]
    public void LoadingProgressThenFinishDestroysPanel()
    {
        Open();
        Send("OnLoadingProgress", "1,4");
        Assert.Equal(0.25f, Fill);
        Send("OnLoadingFinish");
        Assert.Null(panel.transform.parent);
    }

    [Fact]
    public void DownloadCountsPerFileAndFinishes()
    {
        Open();
        // The data is count|bytes; 1536000 / 1024 = 1500kb. The two reports for file a add to
        // 300kb, and 300 / 1500 = 0.2.
        Send("UpdateStart", "3|1536000");
        Send("UpdateProgress", "100|a");
        Send("UpdateProgress", "200|a");
        Send("UpdateDownload");
        Frame();
        Assert.Equal("正在更新...300kb/1500kb", Text("progress/Tips"));
        Assert.Equal(0.2f, Fill);
        Assert.Equal("20.00%", Text("progress/progress/Image/Text"));

        // A new UpdateStart resets the count, so a single 100 report shows 100kb.
        Send("UpdateStart", "3|1536000");
        Send("UpdateProgress", "100|a");
        Send("UpdateDownload");
        Frame();
        Assert.Equal("正在更新...100kb/1500kb", Text("progress/Tips"));

        Send("UpdateFinish", "NOT");
        Assert.Equal("检查更新完毕，准备进入游戏。", Text("progress/Tips"));
        Assert.Contains("GameManager.OnResourceInited", log.ToString());
        // Clearing the log makes the next assert prove that the second finish also calls
        // OnResourceInited.
        log.GetStringBuilder().Clear();
        Send("UpdateFinish", "done");
        Assert.Equal("更新完成，准备进入游戏。", Text("progress/Tips"));
        Assert.Equal("100.00%", Text("progress/progress/Image/Text"));
        Assert.Contains("GameManager.OnResourceInited", log.ToString());
    }

    [Fact]
    public void UpdateAskShowsOnlyStart()
    {
        Open();
        Send("UpdateAsk", "12.345");
        // 12.345 is shown with two decimals, 12.35.
        Assert.Equal("需要更新12.35MB数据才可以进入游戏，请确认下载。", Text("MessageBox/Info/Text"));
        Assert.True(Shows("MessageBox"));
        Assert.True(Shows("MessageBox/Info/Start"));
        Assert.False(Shows("MessageBox/Info/Button"));
    }

    [Fact]
    public void UpdateFailureNumbersEachCause()
    {
        Open();
        string[] causes = { "host unreachable", "Timed out", "Error" };
        for (int i = 0; i < causes.Length; i++)
        {
            Send("UpdateFailure", causes[i]);
            // Each known cause gets its own number, (1) to (3), in the box text.
            Assert.EndsWith("（" + (i + 1) + "）", Text("MessageBox/Info/Text"));
            Assert.True(Shows("MessageBox"));
            Assert.True(Shows("MessageBox/Info/Button"));
            Assert.False(Shows("MessageBox/Info/Start"));
        }

        // An empty cause is treated as a finished update rather than a failure.
        Send("UpdateFailure", "");
        Assert.Equal("更新完成", Text("progress/Tips"));
        Assert.Contains("GameManager.OnResourceInited", log.ToString());

        Send("UpdateFailure", "nothing known");
        // The tip stays from the empty-cause step, while unknown text gets the same number as
        // "Error".
        Assert.Equal("更新完成", Text("progress/Tips"));
        Assert.EndsWith("（3）", Text("MessageBox/Info/Text"));
    }

    [Fact]
    public void UpdateAssetShowsPercentUntilFinish()
    {
        Open();
        Send("UpdateAsset");
        // m_curUpdate is static and read as a percent on the next frame: 25 gives fill 0.25.
        UILoading.m_curUpdate = 25;
        Frame();
        Assert.Equal(0.25f, Fill);
        Assert.Equal("25.00%", Text("progress/progress/Image/Text"));
        Assert.Equal("正在加载...", Text("progress/Tips"));

        Send("UpdateAssetFinish");
        UILoading.m_curUpdate = 50;
        // After UpdateAssetFinish frames no longer read m_curUpdate, so the fill stays at 0.25.
        Frame();
        Assert.Equal(0.25f, Fill);
    }
}
