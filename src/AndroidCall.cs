/*
 * Bridges the game to the current Android activity. Awake sets Instance and records today's date.
 * Start caches the activity in s_jo and builds the pay-code table, then a coroutine reads the ad
 * switch into KeyAd. Ad and payment requests are sent as static Java calls on that activity
 * object, so they only work after Start has run. mmHandle looks up the code for m_payCode and
 * passes it to order_pay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// mm计费支付方式代码
/// </summary>
public enum ItemId
{
    item1,
    item2,
    item3,
  
}

public enum mmFunc
{
    order_pay,
}

/// <summary>
/// android call.
/// </summary>
public class AndroidCall : MonoBehaviour
{
    /// <summary>
    /// Shared by all instances. It stays null until AndroidSingle succeeds, and every Java call
    /// below goes through it.
    /// </summary>
    public static AndroidJavaObject s_jo;

    private static Dictionary<ItemId, string> s_payCodes;
    public bool m_isNextCycle;
    public static AndroidCall Instance = null;
    public int KeyAd;
    /// <summary>
    /// Together with m_mmF, this selects which pay code and which Java method mmHandle uses.
    /// </summary>
    public ItemId m_payCode;
    public GameObject m_target;
    public int m_count = 1;
    public mmFunc m_mmF;


    void Awake()
    {
        Instance = this;
        // The return value is dropped here, so this first call of the day uses up the true result
        // and later callers that day get false.
        isNewDay();
    }

    private void Start()
    {
        AndroidSingle();
        StartCoroutine(ReadAdSwitch());
    }

    public static bool isNewDay()
    {
        //核心代码:判断上一次进入游戏是否是新的一天
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            // AllDay gains one '/'-prefixed long date per new day, and a day counts as seen when
            // that text appears anywhere in the stored string.
            string currentday = PlayerPrefs.GetString("AllDay");
            PlayerPrefs.SetString("AllDay", currentday + '/' + DateTime.Now.ToLongDateString());
            return true;
        }
        return false;
    }

    /// <summary>
    /// 安卓单例初始化
    /// </summary>
    public void AndroidSingle()
    {
        // The activity lookup and the pay-code table are each built once and kept in static
        // fields, so later instances reuse them.
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");

            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }

        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<ItemId, string>();
            s_payCodes.Add(ItemId.item1, "<MM_PAY_CODE_1>");
            s_payCodes.Add(ItemId.item2, "<MM_PAY_CODE_2>");
            s_payCodes.Add(ItemId.item3, "<MM_PAY_CODE_3>");
            Debug.Log("mm payCodes init finish");
        }
    }

    IEnumerator RequestAdSwitch()
    {
        yield return new WaitForSeconds(3);


        s_jo.CallStatic("getAdSwitch");
    }

    public void SwitchPay(string a)
    {
        print("==========+++++++++==call set ad switchUnity" + a);
        // A non-numeric argument makes int.Parse throw and leaves KeyAd unchanged.
        KeyAd = int.Parse(a);

    }


    public void nativeOppoBannerclose()
    {

    }
    public void retureBanner()
    {


    }

    public void InsertAd()
    {
        s_jo.CallStatic("TableScreenAd", "0");
        print("=============开始插屏");
    }

    public void StartAd()
    {
        // The interstitial only shows when the switch value is exactly 1; any other value skips
        // it.
        if (KeyAd == 1) {
            print("开始调用安卓1");
            s_jo.CallStatic("TableScreenAd", "0");
        }
    }

    IEnumerator ReadAdSwitch()
    {
        // Waits half a second after Start before asking Java for the switch value.
        yield return new WaitForSeconds(0.5f);
        print("get hb Switch  a============");
        s_jo.CallStatic("getAdSwitch");
        int a = s_jo.CallStatic<int>("getAdSwitch1");
        KeyAd = a;
        print("get ad Switch  b=" + a);


    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.P)) {
            // Pressing P wipes all PlayerPrefs, including the AllDay history, so the next isNewDay
            // call returns true again.
            PlayerPrefs.DeleteAll();
            print("xingbuxing");
        }
    }

    //安卓计费
    public void mmHandle()
    {
        print("dasdas");
        // This lookup needs AndroidSingle to have filled the table; a missing table or key throws
        // before the empty check below.
        string itemId = s_payCodes[m_payCode];
        print("duanle");
        if (string.IsNullOrEmpty(itemId))
        {
            Debug.LogError("get item id error!!!!");
            return;
        }
        print("dsadasdasd");

        // m_target falls back to this object; its name and m_count are only logged here.
        if (m_target == null)
        {
            m_target = gameObject;
        }
        print("dsadasdasd");


        string strFunc = m_mmF.ToString();
        Debug.Log("mm function name : " + strFunc + "!!!!");
        Debug.Log("item id : " + itemId);
        Debug.Log("callBack object name : " + m_target.name);
        Debug.Log("buy count : " + m_count);

        // Only order_pay is handled, and it receives just the pay code string.
        switch (m_mmF)
        {
            case mmFunc.order_pay:
                s_jo.CallStatic("order_pay", itemId);
                break;
        }
    }
}
