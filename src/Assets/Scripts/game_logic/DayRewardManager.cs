using UnityEngine;

// Login control: counts the login days, records them in "rewarddays" and tells whether today's login reward is due.
public class DayRewardManager : MonoBehaviour
{
    public static DayRewardManager inst;
    private int[] mDays;
    private bool mNewDay;
    private bool mRecorded;

    void Awake()
    {
        inst = this;
        mDays = PlayerPrefsX.GetIntArray("rewarddays");
        // A day is new when nothing is stored yet or the last stored day differs from today.
        mNewDay = mDays.Length == 0 || mDays[mDays.Length - 1] != GetToday();
        mRecorded = !mNewDay;
        StaticData.isCanLogin = true;
    }

    // Today is recorded once the game has started, after Canvas_PushGift has read the previous login day.
    void Update()
    {
        if (mRecorded || !StaticData.isCanStartGame) return;
        mRecorded = true;
        // The stored array grows by one entry per login day, and this class never trims it.
        int[] days = new int[mDays.Length + 1];
        mDays.CopyTo(days, 0);
        days[mDays.Length] = GetToday();
        PlayerPrefsX.SetIntArray("rewarddays", days);
    }

    public int GetToday()
    {
        System.DateTime now = System.DateTime.Now;
        // DayOfYear never exceeds 366 < 370, so values are unique and increase with time: day 45
        // of year Y gives Y*370+45.
        return now.Year * 370 + now.DayOfYear;
    }

    public int GetLoginDayCount()
    {
        return mDays.Length + (mNewDay ? 1 : 0);
    }

    // Index in the 7-day reward sequence on the first login of a day, else -1.
    public int GetTodayIndex()
    {
        // The sequence wraps every 7 days, so the 8th login day gives index 0 again.
        return mNewDay ? (GetLoginDayCount() - 1) % 7 : -1;
    }
}
