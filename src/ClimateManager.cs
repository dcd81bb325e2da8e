/*
 * Advances an in-game calendar only while GameManager reports the IN_GAME state. Each frame Update
 * checks that state, and IncrementTimeOfDay counts a timer down by frame time, moving the date
 * forward one day each time the timer expires. The calendar uses 30-day months and 12-month years
 * and starts at day 1, month 1, year 2000, in winter. The season is recomputed from the month
 * after each day change. Other code reads the date through GetCurrentDate, found via the static
 * Singleton lookup.
 */
using UnityEngine;

public class ClimateManager : MonoBehaviour {

    public enum SeasonEnum
    {
        SUMMER,
        WINTER,
        AUTUMN,
        SPRING
    };

    private float timer;
    /// <summary>
    /// Seconds of play per in-game day.
    /// </summary>
    private float dayTimerLength = 2.0f;

    public struct Date
    {
        public int day;
        public int month;
        public int year;
        public SeasonEnum season;
    };

    private Date currentDate;

    void Start()
    {
        timer = dayTimerLength;
        currentDate = new Date();
        currentDate.day = 1;
        currentDate.month = 1;
        currentDate.year = 2000;
        currentDate.season = SeasonEnum.WINTER;
    }

    void Update ()
    {
        if (GameManager.Singleton().GetCurrentGameState() == GameManager.GameStates.IN_GAME)
        {
            IncrementTimeOfDay();
        }
    }

    public static ClimateManager cm;
    public static ClimateManager Singleton()
    {
        if (!cm)
        {
            cm = FindObjectOfType<ClimateManager>();
        }

        return cm;
    }

    /// <summary>
    /// Date is a struct, so callers get a copy and cannot change the calendar through it.
    /// </summary>
    public Date GetCurrentDate()
    {
        return currentDate;
    }

    void IncrementTimeOfDay()
    {
        timer -= Time.deltaTime;

        if (timer < 0.0f)
        {
            timer = dayTimerLength;
            currentDate.day += 1;

            // Day 31 never shows, because it becomes day 1 of the next month.
            if (currentDate.day > 30)
            {
                currentDate.month += 1;
                currentDate.day = 1;
            }

            if (currentDate.month > 12)
            {
                currentDate.month = 1;
                currentDate.year += 1;
            }

            // Months 1–2 are winter, 3–5 spring, 6–8 summer, and 9–12 fall through to autumn.
            if (currentDate.month >= 1 && currentDate.month < 3)
            {
                currentDate.season = SeasonEnum.WINTER;
            }
            else if (currentDate.month >= 3 && currentDate.month < 6)
            {
                currentDate.season = SeasonEnum.SPRING;
            }
            else if (currentDate.month >= 6 && currentDate.month < 9)
            {
                currentDate.season = SeasonEnum.SUMMER;
            }
            else
            {
                currentDate.season = SeasonEnum.AUTUMN;
            }

            Debug.Log("Day: " + currentDate.day.ToString() + " Month: " + currentDate.month + " Year: " + currentDate.year);
        }
    }
}
