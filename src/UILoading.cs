/*
 * Runs a singleton loading screen that attaches itself under a fixed UI root. It shows progress
 * for resource extraction, module loading, update checking, update downloading and asset loading.
 * Progress arrives as delimited strings. Update polls two flags each frame to redraw the download
 * or asset bar from static counters. UpdateStart must come before UpdateProgress and
 * UpdateDownload. UpdateFinish, or UpdateFailure with an empty string, starts AssetMgr.Initialize
 * with GameManager.OnResourceInited as the callback. A message box offers GotoUpdate to confirm a
 * download or ResetUpdate to retry after a failure.
 */
using DDAssetCacheMgr;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LuaFramework;
using LitJson;

public class UILoading : MonoSingleton<UILoading>
{
    bool m_inited;

    Text m_tips;
    Image m_slider;
    Transform m_progress;

    RectTransform m_rec;
    Text m_percent;

    GameObject m_msgbox;
    Text m_msgtxt;


    /// <summary>
    /// The download counters are static, so they outlive this component. m_downloadSize is in KB,
    /// m_alreadyDown sums finished files, and m_currFileDown tracks the file in progress.
    /// </summary>
    static float m_downloadSize;
    static float m_alreadyDown;
    static float m_currFileDown;
    static float m_filedDownsize;
    static int m_downloadTotal = 0;

    static bool m_updateing;
    static bool m_loading;

    static double m_starttime;

    System.Random ran;

    #region Unity MonoScript
    public override void Awake()
    {
        base.Awake();

        UIManager inst = LuaHelper.GetUIManager();
        inst.Init();

        RectTransform root = inst.getSubRoot("UIFixedRoot");
        transform.SetParent(root);
        // Stretches to fill the parent, then insets every edge by the vector from
        // DDUtil.AdpScreen: positive at the min corner, negative at the max corner.
        transform.GetComponent<RectTransform>().anchorMax = Vector2.one;
        transform.GetComponent<RectTransform>().anchorMin = Vector2.zero;
        transform.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
        Vector2 rectsize = DDUtil.AdpScreen();
        transform.GetComponent<RectTransform>().offsetMax = new Vector2(rectsize.x * -1, rectsize.y * -1);
        transform.GetComponent<RectTransform>().offsetMin = new Vector2(rectsize.x * 1, rectsize.y * 1);

        m_progress = transform.Find("progress");
        m_tips = transform.Find("progress/Tips").GetComponent<Text>();
        m_slider = transform.Find("progress/progress").GetComponent<Image>();
        m_rec = transform.Find("progress/progress/Image").GetComponent<RectTransform>();
        m_percent = transform.Find("progress/progress/Image/Text").GetComponent<Text>(); 

        m_msgbox = transform.Find("MessageBox").gameObject;
        m_msgtxt = transform.Find("MessageBox/Info/Text").GetComponent<Text>();
        // The Button is shown after failures and retries through ResetUpdate.
        m_msgbox.transform.Find("Info/Button").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
        {
            AppFacade.Instance.GetManager<GameManager>("GameManager").ResetUpdate();
            m_msgbox.SetActive(false);
        });
        // The Start button is shown by UpdateAsk and confirms the download through GotoUpdate.
        m_msgbox.transform.Find("Info/Start").gameObject.GetComponent<Button>().onClick.AddListener(delegate ()
        {
			AppFacade.Instance.GetManager<GameManager>("GameManager").GotoUpdate();
            m_msgbox.SetActive(false);
        });
    }

    string lastDownFileName = string.Empty;
    void Update()
    { 
        if (m_updateing)
        {
            // Flooring ignores partial KB. For example, 1250.7 of 2500 KB gives 0.5.
            float curSize = Mathf.Floor(m_alreadyDown);
            float per = curSize / m_downloadSize;
            m_slider.fillAmount = per;
            // The marker tracks the fill, so at 0.5 it sits at x = 305.
            m_rec.localPosition = new Vector3(640 * per - 15, 0, 0);
            m_percent.text = string.Format("{0}%", (per * 100).ToString("0.00"));
            m_tips.text = string.Format("正在更新...{0}kb/{1}kb", curSize, m_downloadSize);
        }

        if(m_updateAsset)
        {
            // Here m_downloadSize is 100 (set by UpdateAsset), so m_curUpdate reads as a
            // percentage.
            float per = m_curUpdate / m_downloadSize;
            m_slider.fillAmount = per;
            m_rec.localPosition = new Vector3(640 * per - 15, 0, 0);
            m_percent.text = string.Format("{0}%", (per * 100).ToString("0.00"));
            m_tips.text = "正在加载...";
        }
    }
    #endregion

    #region 进度显示接口

    public void OnExtractStart(string data)
    {
        m_progress.gameObject.SetActive(true);
        m_tips.text = string.Format("开始释放资源，该过程不会消耗流量，请玩家耐心等待！");
    }

    public void OnExtractProgress(string data)
    {
        // Expects "done,total". Both are parsed as integers and divided as floats.
        string[] arrData = data.Split(new char[] { ',' });
        int hasCompelet = Convert.ToInt32(arrData[0]);
        int total = Convert.ToInt32(arrData[1]);
        float percent = (float)hasCompelet / total;
        m_tips.text = string.Format("正在释放资源，该过程不会消耗流量，请玩家耐心等待！");
        m_slider.fillAmount = percent;
        MyDebugger.Log(string.Format("OnExtractProgress:>{0}  {1}", percent, 624 * percent));
        m_rec.localPosition = new Vector3(640 * percent - 15, 0, 0);
        m_percent.text = string.Format("{0}%", (percent * 100).ToString("0.00"));
    }

    public void OnExtractFinish(string data)
    {
        m_tips.text = string.Format("资源释放完毕！");
    }

    public void OnLoadingStart(string data)
    {
        m_progress.gameObject.SetActive(true);
        m_tips.text = string.Format("正在加载模块，该过程不会消耗流量，请玩家耐心等待！");
        m_slider.fillAmount = 0;
        m_loading = true;
    }

    public void OnLoadingProgress(string data)
    {
        string[] arrData = data.Split(new char[] { ',' });
        double hasCompelet = Convert.ToDouble(arrData[0]);
        double total = Convert.ToDouble(arrData[1]);
        float percent = (float)hasCompelet / (float)total;
        m_tips.text = string.Format("正在加载模块，该过程不会消耗流量，请玩家耐心等待！");
        m_slider.fillAmount = percent;
        m_rec.localPosition = new Vector3(640 * percent - 15, 0, 0);
    }

    public void OnLoadingFinish(string data)
    {
        m_tips.text = string.Format("进入游戏！");
        Hide();
    }

    public void UpdateCheck(string data)
    {
        m_progress.gameObject.SetActive(true);
        m_tips.text = string.Format("正在检查更新！");
    }

    public void UpdateStart(string data)
    {
        // Expects "count|bytes". For example, "3|2560000" sets 3 files and floor(2560000/1024) =
        // 2500 KB.
        string[] arr = data.Split(new char[] { '|' });
        m_downloadTotal = Convert.ToInt32(arr[0]);
        long size = Convert.ToInt64(arr[1]);
        m_downloadSize = Mathf.Floor(size / 1024f);
        m_updateing = true;
        m_slider.fillAmount = 0;
        m_alreadyDown = 0f;
        m_currFileDown = 0f;
    }

    static bool m_updateAsset = false;
    public static float m_curUpdate = 0;
    public void UpdateAsset(string data)
    {
        // A fixed scale of 100 makes m_curUpdate a 0–100 value for Update.
        m_downloadSize = 100;
        m_updateAsset = true;
        m_slider.fillAmount = 0;
        m_alreadyDown = 0f;
        m_curUpdate = 0;

        m_tips.text = "正在加载...";
    }

    public void UpdateAssetFinish()
    {
        m_updateAsset = false;
    }

    public void UpdateAsk(string data)
    {
        float size = Convert.ToSingle(data);
        // The size is shown in MB with two decimals, so 3.5 becomes "3.50".
        m_msgtxt.text = string.Format("需要更新{0}MB数据才可以进入游戏，请确认下载。", string.Format("{0:f2}", size));
        m_msgbox.SetActive(true);
        m_msgbox.transform.Find("Info/Start").gameObject.SetActive(true);
        m_msgbox.transform.Find("Info/Button").gameObject.SetActive(false);
    }

    public void UpdateProgress(string data)
    {
        string[] arrData = data.Split(new char[] { '|' });
        // Expects "kb|file". A new file name restarts the per-file counter, so chunks from
        // different files are not mixed.
        if (arrData[1] != lastDownFileName)
        {
            m_currFileDown = 0;
            lastDownFileName = arrData[1];
        }
        float dataKB = Convert.ToSingle(arrData[0]);
        m_currFileDown += dataKB;
    }

    public void UpdateDownload(string data)
    {
        Debug.Log("UpdateDownload " + data);
        // Adds the finished file's total to the overall count. Calling this twice for the same
        // file counts it twice.
        m_alreadyDown += m_currFileDown;
    }
    #region 判错显示该搞成什么改成什么
    public void UpdateFailure(string data)
    {
        // Checked in order: "unreachable" or "Timed out" as substrings, and "Error" as an exact
        // match. Each shows the retry button. Other non-empty text changes nothing.
        if (data.Contains("unreachable"))
        {
            m_msgtxt.text = string.Format("连接服务器失败，请检查当前网络状态。（1）");
            m_msgbox.SetActive(true);
            m_msgbox.transform.Find("Info/Start").gameObject.SetActive(false);
            m_msgbox.transform.Find("Info/Button").gameObject.SetActive(true);			
        }
        else if (data.Contains("Timed out"))
        {
            m_msgtxt.text = string.Format("连接服务器失败，请检查当前网络状态。（2）");
            m_msgbox.SetActive(true);
            m_msgbox.transform.Find("Info/Start").gameObject.SetActive(false);
            m_msgbox.transform.Find("Info/Button").gameObject.SetActive(true);
        }
        else if (data.Equals("Error"))
        {
            m_msgtxt.text = string.Format("连接服务器失败，请检查当前网络状态。（3）");
            m_msgbox.SetActive(true);
            m_msgbox.transform.Find("Info/Start").gameObject.SetActive(false);
            m_msgbox.transform.Find("Info/Button").gameObject.SetActive(true);
        }
        else if (data.Equals(string.Empty))
        {
            m_tips.text = string.Format("更新完成");
            StartCoroutine(AssetMgr.Initialize(AppFacade.Instance.GetManager<GameManager>("GameManager").OnResourceInited));
        }
    }
    #endregion
	
	public void UpdateFinish(string data)
    {
        // "NOT" means nothing was downloaded. The bar is filled without showing a percentage.
        if (data == "NOT")
        {
            m_updateing = false;
            m_slider.fillAmount = 1;
            m_percent.text = string.Empty;
            m_tips.text = string.Format("检查更新完毕，准备进入游戏。");
        }
        else
        {
            // Snaps the counters and the bar to full, whatever the last progress report was.
            m_alreadyDown = m_downloadSize;
            m_tips.text = string.Format("正在更新...{0}kb/{1}kb", m_downloadSize, m_downloadSize);
            m_updateing = false;
            m_slider.fillAmount = 1;
            m_rec.localPosition = new Vector3(640 - 15, 0, 0);
            m_percent.text = string.Format("{0}%", 100.ToString("0.00"));
            m_tips.text = string.Format("更新完成，准备进入游戏。");
        }
		StartCoroutine(AssetMgr.Initialize(AppFacade.Instance.GetManager<GameManager>("GameManager").OnResourceInited));
    }
    #endregion

    #region 内存回收
    public void Hide()
    {
        // Destroys the whole loading screen, then unloads assets that nothing references any more.
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }
    #endregion

}
