/*
 * Runs a once-a-day prize wheel. Start hides the spin button when the date saved under "setdate1"
 * equals today. Spin only raises a flag, and Update turns that flag into one spin with a random
 * number of full turns and a random prize slot. SpinTheWheel eases the rotation along an animation
 * curve, pays the prize into "Currency", saves today's date and plays a coin sequence before
 * showing the result panel.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SpinWheel : MonoBehaviour
{
    public List<int> prize;
    public List<AnimationCurve> animationCurves;
    public GameObject button, panel, others;

    private bool spinning;
    private float anglePerItem;
    private int randomTime, itemNumber;
    private bool spinPressed;

    public GameObject coin1, coin2, coin3, coin4, coin5;

    private void Start()
    {
        DateTime today = DateTime.Now.Date;

        if (PlayerPrefs.HasKey("setdate1"))
        {
            string currentdate = today.ToString("yy-MM-dd");
            string date1 = PlayerPrefs.GetString("setdate1");
            if (currentdate.Equals(date1))
            {
                button.SetActive(false);
                panel.SetActive(true);
                others.SetActive(false);
            }
            else
            {

            }
        }
        else
        {
            // First ever run stores no date, so the spin stays available, also on a later visit the
            // same day, until one is used.
            PlayerPrefs.SetString("setdate1", string.Empty);
        }
        spinning = false;
        // Integer division: 8 prizes give 45 degrees per slot and 7 give 51; an empty prize list
        // throws DivideByZeroException.
        anglePerItem = 360 / prize.Count;

        Debug.Log("Angle. : " + anglePerItem);
    }
    private void Update()
    {
        // Clearing spinPressed here and checking spinning means each press starts at most one
        // spin.
        if (spinPressed && !spinning)
        {
            spinPressed = false;
            // Random.Range with ints excludes the upper bound, so there are 1 to 3 full turns.
            randomTime = UnityEngine.Random.Range(1, 4);
            itemNumber = UnityEngine.Random.Range(0, prize.Count);
            Debug.Log("item. : " + itemNumber);
            button.SetActive(false);
            // With 2 turns, slot 3 and 45 degrees per slot, the target is 855 degrees, reached
            // over 10 seconds.
            float maxAngle = 360 * randomTime + (itemNumber * anglePerItem);
            StartCoroutine(SpinTheWheel(5 * randomTime, maxAngle));
        }
    }

    public void Spin()
    {
        if (!spinning)
        {
            spinPressed = true;
        }
    }


    IEnumerator SpinTheWheel(float time, float maxAngle)
    {
        spinning = true;
        float timer = 0.0f;
        float startAngle = transform.eulerAngles.z;
        // The start angle is subtracted so the wheel ends at the target angle itself rather than
        // at start plus target.
        maxAngle = maxAngle - startAngle;
        Debug.Log("spint . : " + time + "  |  " + maxAngle);
        int animationCurveNumber = 0;

        while (timer < time)
        {
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }

        // Snaps to the exact end angle, since the curve was last evaluated before timer reached
        // time.
        transform.eulerAngles = new Vector3(0.0f, 0.0f, maxAngle + startAngle);
        spinning = false;
        Debug.Log("Prize: " + prize[itemNumber]);

        int prizes = prize[itemNumber];
        int coins = PlayerPrefs.GetInt("Currency");
        // A prize of 100 doubles the saved balance instead of adding 100.
        if (prizes == 100)
        {
            coins *= 2;

        }
        else
        {
            coins += prize[itemNumber];
        }
        PlayerPrefs.SetInt("Currency", coins);

        DateTime today = DateTime.Now.Date;
        // Saving the date here locks the wheel until the date changes.
        PlayerPrefs.SetString("setdate1", today.ToString("yy-MM-dd"));

        coin1.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        coin1.SetActive(false);
        coin2.SetActive(true);
        yield return new WaitForSeconds(1f);
        coin2.SetActive(false);
        coin3.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        coin3.SetActive(false);
        coin4.SetActive(true);
        yield return new WaitForSeconds(0.6f);
        coin4.SetActive(false);
        coin5.SetActive(true);
        yield return new WaitForSeconds(0.2f);
        coin5.SetActive(false);
        yield return new WaitForSeconds(0.5f);
        panel.SetActive(true);
        others.SetActive(false);
    }
}
