/*
 * Drives a segmented meter. UpdateBlazeBar is called repeatedly with a value from 0 to 100 and a
 * direction, and lights or hides one of 15 segments per call as the value crosses steps of 100/14.
 * When the meter fills, a timer calls OnMeterComplete every 0.15 s to swap orange and yellow
 * sprites. blazeStart freezes segment changes during that flashing. blinkEndBar separately flashes
 * the outline.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections;

public class UIBlazeBar : MonoBehaviour 
{
    public GameObject Bars;
    /// <summary>
    /// Segments use indices 0–14. barCount of -1 means none is lit, and spawnValue is the threshold
    /// for the next segment.
    /// </summary>
    public GameObject [] BarsArray = new GameObject[15];
    public GameObject Bar;
    public Image EndImage;
    public Image FullBar;
    public Image BoxImage;
    public Image OutlineImage;
    public Sprite Orange_FullSprite1;
    public Sprite Yellow_FullSprite2;
    public Sprite Orange_EndSprite1;
    public Sprite Yellow_EndSprite2;

    Sequence seq;
    float spawnValue;
    float lastSpawnValue;
    bool blazeStart = true;
    bool isDone;
    int count;
    int barCount = -1;
    bool timer;
    float nextValue;

    void Start()
    {

    }

    public void UpdateBlazeBar(float blazeNumber, bool increaseBlaze)
    {
        if (timer == true)
        {
            if(Time.time > nextValue)
            {
                OnMeterComplete();
                nextValue = Time.time + 0.15f;
            }
        }

        
        
        // At most one segment changes per call, so a jump from 0 to 100 lights the bars over
        // several calls.
        if(blazeNumber >= spawnValue && barCount < 14 && increaseBlaze == true && blazeStart == true)
        {
            barCount++;
            BarsArray[barCount].SetActive(true);
            // Thresholds are 0, 7.14, 14.29 and so on: segment k lights once blazeNumber reaches
            // k·100/14.
            spawnValue = spawnValue + (100f / 14f);
            lastSpawnValue = blazeNumber;
            if (blazeNumber >= 100f || barCount >= 14)
            {
                timer = true;
                toggleEndBar(true);
                toggleFullMeter(true);
            }
        }
        else if(blazeNumber < spawnValue && barCount >= 0 && increaseBlaze == false && blazeStart == true )
        {
            BarsArray[barCount].SetActive(false);
            barCount--;
            spawnValue = spawnValue - (100f / 14f);
            
            // When the bar drains to index 0 or below, the flashing stops, its counters reset and
            // the end box is hidden.
            if (timer == true)
            {
                if (barCount <= 0)
                {
                    nextValue = 0;
                    timer = false;
                    isDone = false;
                    count = 0;
                    toggleEndBar(false);
                }
            }
            
        }
    }

    /// <summary>
    /// Each tick swaps the end sprite. For the first 6 ticks (count 0–5), the full-bar sprite also
    /// swaps and blazeStart stays false, freezing segments. On the 7th tick count is 6, so the full
    /// bar is hidden and segment updates resume.
    /// </summary>
    void OnMeterComplete()
    {
        int fullBarClamp = 6;

        if (isDone)
        {
            if (count < fullBarClamp)
            {
                FullBar.sprite = Yellow_FullSprite2;
            }
            EndImage.sprite = Yellow_EndSprite2;
            isDone = false;
        }
        else
        {
            if (count < fullBarClamp)
            {
                FullBar.sprite = Orange_FullSprite1;

            }

            EndImage.sprite = Orange_EndSprite1;
            isDone = true;
        }
        
        if (count >= fullBarClamp)
        {
            toggleFullMeter(false);
            blazeStart = true;
        }
        else
        {
            blazeStart = false;
            count++;
        }
    }

    void toggleFullMeter(bool em)
    {
        FullBar.enabled = em;
    }

    void toggleEndBar(bool em)
    {
        BoxImage.enabled = em;
        EndImage.enabled = em;
    }

    void toggleOutline (bool em )
    {
        OutlineImage.enabled = em;
    }

    public void blinkEndBar()
    {
        toggleOutline(true);
        StartCoroutine(blinkEnd());
        
    }

    /// <summary>
    /// Outline goes on, off, on, off in 0.1 s steps, about 0.3 s in total.
    /// </summary>
    IEnumerator blinkEnd()
    {
        yield return new WaitForSeconds(0.1f);
        toggleOutline(false);
        yield return new WaitForSeconds(0.1f);
        toggleOutline(true);
        yield return new WaitForSeconds(0.1f);
        toggleOutline(false);
        StopCoroutine(blinkEnd());
    }

}
