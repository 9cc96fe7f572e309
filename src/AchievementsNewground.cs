/*
 * Requests Newgrounds medal unlocks from the page in loadText.pageNum and the visited flags kept
 * in conditions. checkAchievements tests each page code, or its flag, in a separate block, so one
 * call can queue several unlocks. Each unlock is wrapped in ngio_core.onReady so it goes through
 * the core once the core is ready. unlockMedal builds a Medal.unlock component for the id and
 * calls it on ngio_core, with onMedalUnlocked as the result callback.
 */
using UnityEngine;
using io.newgrounds;
using io.newgrounds.components;
using io.newgrounds.components.Medal;
using io.newgrounds.objects.events;
using io.newgrounds.results;
using io.newgrounds.results.Medal;

public class AchievementsNewground : MonoBehaviour
{
    /// <summary>
    /// Must be assigned before checkAchievements runs, since every unlock is sent through this
    /// core.
    /// </summary>
    public core ngio_core;

    void onMedalUnlocked(io.newgrounds.results.Medal.unlock result)
    {
        var medal = result.medal;
    }

    void unlockMedal(int medal_id)
    {
        var unlockMedalComponent = new io.newgrounds.components.Medal.unlock()
        {
            id = medal_id
        };

        unlockMedalComponent.callWith(ngio_core, this.onMedalUnlocked);
    }

    public void checkAchievements()
    {
        string pageNum = loadText.pageNum;
        // A block that also tests a visited flag keeps matching on every later call once that page
        // has been seen, so its unlock is requested again each time. A block that tests only the
        // page code fires just while that page is current.
        if(pageNum == "0401" | conditions.visited0401 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60772);
            });
        }

        if(pageNum == "1109" | pageNum == "1509" | conditions.visited1109 == true | conditions.visited1509 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60774);
            });
        }

        if(pageNum == "0902" | conditions.visited0902 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60773);
            });
        }

        if(pageNum == "1903" | conditions.visited1903 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60775);
            });
        }

        if(pageNum == "2305")
        {
            ngio_core.onReady(() => {
                unlockMedal(60776);
            });
        }

        if(pageNum == "2506" | conditions.visited2506 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60777);
            });
        }

        if(pageNum == "2409" | conditions.visited2409 == true)
        {
            ngio_core.onReady(() => {
                unlockMedal(60778);
            });
        }

        if(pageNum == "3107")
        {
            ngio_core.onReady(() => {
                unlockMedal(60779);
            });
        }

        if(pageNum == "3306")
        {
            ngio_core.onReady(() => {
                unlockMedal(60780);
            });
        }

        if(pageNum == "3502")
        {
            ngio_core.onReady(() => {
                unlockMedal(60781);
            });
        }

        if(pageNum == "3207")
        {
            ngio_core.onReady(() => {
                unlockMedal(60782);
            });
        }
            
    }
}
