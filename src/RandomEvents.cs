/*
 * Runs two independent countdowns, 90 and 120 seconds by default. Each time either one reaches
 * zero it rolls a random event that may take resources and shows a notice panel, and OKbutton
 * hides every notice.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomEvents : MonoBehaviour
{
    public ReasourceManager reasourceManagerScript;

    public float eventTime = 120f;
    public float eTime;
    public float eventTimer;

    public Text eventTimeTXT;


    public int eventNum;

    public float MoraleTime = 90f;
    public float MTime;
    public float MoraleTimer;
    public Text MoraleTimeTXT;

    public int MoraleNum;

    public GameObject Event1Wood;
    public GameObject Event2Metal;
    public GameObject Event3Gold;
    public GameObject Event4Morale;

    void Update()
    {
        MoraleTimer -= Time.deltaTime;
        // MTime runs from 90 down to 0 as MoraleTimer falls below 0; the event countdown below
        // works the same way from 120.
        MTime = MoraleTime + MoraleTimer;
        if (MTime <= 0)
        {
            timerEnded();
            MTime = MoraleTime;
            MoraleTimer = 0;
            Debug.Log("Its Time");
        }
        MoraleTimeTXT.text = "Morale countdown: " + MTime.ToString();
        eventTimer -= Time.deltaTime;
        eTime = eventTime + eventTimer;
        if (eTime <= 0)
        {
            timerEnded();
            eTime = eventTime;
            eventTimer = 0;
            Debug.Log("Its Time");
        }
        eventTimeTXT.text = "Event countdown: " + eTime.ToString();
    }

    private void timerEnded()
    {
        // The int overload excludes the upper bound, so eventNum is 0 to 4, and a roll of 0
        // changes nothing: one roll in five has no event.
        eventNum = Random.Range(0, 5);
        Debug.Log(eventNum);
        if (eventNum == 1)
        {
            Event1Wood.SetActive(true);
            reasourceManagerScript.WoodAmount = reasourceManagerScript.WoodAmount - 5;
        }
        else if(eventNum == 2)
        {
            Event2Metal.SetActive(true);
            reasourceManagerScript.MetalAmount = reasourceManagerScript.MetalAmount - 5;
        }
        else if(eventNum == 3)
        {
            Event3Gold.SetActive(true);
            // May push gold below zero until ReasourceManager raises it to 0 on its next Update.
            reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount - 30;
        }
        else if(eventNum == 4)
        {
            Event4Morale.SetActive(true);
            // Integer division: 5 morale becomes 2 and 1 becomes 0, which makes ReasourceManager
            // load the game over scene.
            reasourceManagerScript.MoraleAmount = reasourceManagerScript.MoraleAmount / 2;
        }
    }

    public void OKbutton()
    {
        Event1Wood.SetActive(false);
        Event2Metal.SetActive(false);
        Event3Gold.SetActive(false);
        Event4Morale.SetActive(false);
    }
}
