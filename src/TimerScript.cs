/*
 * Keeps a regenerating hook count in PlayerPrefs, capped at 15, that gains one hook per five
 * minutes. On disable, pause or quit it saves the remaining countdown and the current time. On
 * enable or resume, SetTimer grants hooks for the whole five-minute blocks that passed offline and
 * resumes the countdown minus the leftover seconds. While running, UpdateTimer ticks the
 * countdown, grants a hook each time it expires, and shows the video button once hooks reach zero.
 * A watched ad adds one hook.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class TimerScript : MonoBehaviour
{

    public Text timerText;
    /// <summary>
    /// Seconds left in the current five-minute countdown, saved under CurrentTime.
    /// </summary>
    public float time;
    public static TimerScript Instance;
    public GameObject VideoButton;
    private DateTime currentDate;
    private DateTime oldDate;
    bool HasIncrementedHoookCount;
    void Awake()
    {
        Instance = this;
    }
    void OnEnable()
    {
        SetTimer();
    }

    public void SetTimer()
    {
        // Before any save exists nothing runs here, so the countdown is not started and time keeps
        // its set value.
        if (PlayerPrefs.HasKey("OfflineTimer"))
        {

            currentDate = System.DateTime.Now;

            long temp = Convert.ToInt64(PlayerPrefs.GetString("OfflineTimer"));
            DateTime oldDate = DateTime.FromBinary(temp);

            TimeSpan difference = currentDate.Subtract(oldDate);
            // Whole seconds spent offline, with fractions dropped; a device clock set back gives a
            // negative total.
            int TotalSeconds = difference.Days * (60 * 60 * 24) + difference.Minutes * (60) + difference.Hours * (60 * 60) + difference.Seconds ;
            // Hooks earned offline, one per 300 seconds: 17 minutes (1020 seconds) gives 3.
            int Count = TotalSeconds / (60 * 5);

            if (Count < 0)
            {
                Count = 0;
            }                     

            PlayerPrefs.SetInt("HookCount", PlayerPrefs.GetInt("HookCount") + Count);

            // At the cap the count is clamped and the countdown is left stopped at 00:00.
            if (PlayerPrefs.GetInt("HookCount") >= 15)
            {
                PlayerPrefs.SetInt("HookCount", 15);
                if(GamePlayScreen._Instance!=null)
                    GamePlayScreen._Instance.HookCount.GetComponent<Text>().text="" + PlayerPrefs.GetInt("HookCount");
                timerText.text = "00:00";
                VideoButton.SetActive(false);
            }
            else
            {
                GamePlayScreen._Instance.HookCount.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("HookCount");
                // Seconds past the last whole block count toward the next hook: 1020 leaves 120,
                // so a saved 200 becomes 80, and a result at or below zero falls into
                // UpdateTimer's expiry branch on the first tick.
                int LeftoverSecs = Math.Max(TotalSeconds, 0) % (60 * 5);
                time = PlayerPrefs.GetFloat("CurrentTime") - LeftoverSecs;
                StartCoundownTimer();
            }
        }
    }
    public void StartCoundownTimer()
    {
        if (timerText != null)
        {
            // Cancelling first keeps OnEnable and resume calls from stacking two repeating
            // updates.
            CancelInvoke("UpdateTimer");
            InvokeRepeating("UpdateTimer", 0, 0.01667f);
        }
    }

    void UpdateTimer()
    {
        if (timerText != null)
        {
            time -= Time.deltaTime;
            string minutes = Mathf.Floor(time / 60).ToString("00");
            // ToString rounds, so 59.6 seconds prints as 60; the check below shows it as 59, so
            // 119.7 displays 01:59.
            string seconds = (time % 60).ToString("00");
            if (time > 0)
            {
                // Cleared on every positive tick so the next expiry can grant again.
                HasIncrementedHoookCount = false;
                if (seconds == "60")
                    seconds = "59";
                timerText.text = minutes + ":" + seconds;
            }
            else
            {
                timerText.text = "00:00";
                // Grants one hook and restarts the five minute countdown, but only while the count
                // is below 15.
                if (!HasIncrementedHoookCount && PlayerPrefs.GetInt("HookCount") < 15)
                {
                    time = (60 * 5);
                    PlayerPrefs.SetInt("HookCount", PlayerPrefs.GetInt("HookCount") + 1);
                    GamePlayScreen._Instance.HookCount.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("HookCount");
                    HasIncrementedHoookCount = true;
                    VideoButton.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("HookCount") <= 0)
                {
                    VideoButton.SetActive(true);
                }
            }
        }
    }

    public void OnselectedEvent(GameObject item)
    {
        if (item.name == "VideoButton")//If the VideoButton is clicked
        {
            // The ad result arrives later through VideoAdsCallBack.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads, "", VideoAdsCallBack);
        }
    }

    private void VideoAdsCallBack(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
    {
        // Only the exact status string "true" grants the hook.
        if (receivedStatus == "true")
        {
            VideoButton.SetActive(false);
            PlayerPrefs.SetInt("HookCount", PlayerPrefs.GetInt("HookCount") + 1);
            GamePlayScreen._Instance.HookCount.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("HookCount");
        }

    }

    void OnDisable()
    {
        // Both keys are written together, and SetTimer reads them as a pair on the next enable or
        // resume.
        PlayerPrefs.SetFloat("CurrentTime", time);
        PlayerPrefs.SetString("OfflineTimer", System.DateTime.Now.ToBinary().ToString());
    }
    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            SetTimer();
        }
        else
        {
            // Ticking stops while paused; SetTimer credits the paused span from the saved time on
            // resume.
            CancelInvoke("UpdateTimer");
            PlayerPrefs.SetFloat("CurrentTime", time);
            PlayerPrefs.SetString("OfflineTimer", System.DateTime.Now.ToBinary().ToString());
        }
    }
    void OnApplicationQuit()
    {
        PlayerPrefs.SetFloat("CurrentTime", time);
        PlayerPrefs.SetString("OfflineTimer", System.DateTime.Now.ToBinary().ToString());
    }
}
