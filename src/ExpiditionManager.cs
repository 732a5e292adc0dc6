/*
 * Runs five timed expeditions, each sending one worker out to bring back wood, metal, goods, army
 * or morale. A Get method takes one man power and sets the run's flag. Update counts each running
 * expedition down, and when one reaches zero it adds the reward, returns the worker and clears the
 * flag. Wood, metal, army and morale go to ReasourceManager, while goods go to
 * InventoryManager.GoodsAmount. Each of the five runs at most once at a time, and together they
 * are limited by free man power.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExpiditionManager : MonoBehaviour
{
    public ReasourceManager reasourceManagerScript;

    public InventoryManager inventoryManagerScript;

    /// <summary>
    /// Reward per finished wood run. ReasourceManager trims anything above WoodCapacity, so with
    /// the starting cap of 10 a run finishing at 8 wood ends at 10, not 13.
    /// </summary>
    public int ExpidWood = 5;
    public Text WoodExpidTimerTXT;
    /// <summary>
    /// Counts down from 0 by elapsed seconds, and WoodTimeLeft is WoodTime plus this value; after
    /// 15 s that is 45 + (-15) = 30.
    /// </summary>
    public float WoodTimer = 0f;
    public float WoodTime = 45f;
    public float WoodTimeLeft = 45f;
    
    public bool WoodClicked = false;

    public int ExpidMetal = 5;
    public Text MetalExpidTimerTXT;
    public float MetalTimer = 0f;
    public float MetalTime = 60f;
    public float MetalTimeLeft = 60f;
    
    public bool MetalClicked = false;

    public int ExpidGoods = 1;
    public Text GoodsExpidTimerTXT;
    public float GoodsTimer = 0f;
    public float GoodsTime = 30f;
    public float GoodsTimeLeft = 30f;
    
    public bool GoodsClicked = false;

    public int ExpidArmy = 1;
    public Text ArmyExpidTimerTXT;
    public float ArmyTimer = 0f;
    public float ArmyTime = 30f;
    public float ArmyTimeLeft = 30f;
    
    public bool ArmyClicked = false;

    public int ExpidMorale = 1;
    public Text MoraleExpidTimerTXT;
    public float MoraleTimer = 0f;
    public float MoraleTime = 30f;
    public float MoraleTimeLeft = 30f;
    
    public bool MoraleClicked = false;

    public void Update()
    {
        // Man power is clamped to at least 0 by ReasourceManager, so after that clamp this check
        // always passes.
        if (WoodClicked == true && reasourceManagerScript.ManPowerAmount >= 0)
        {
            WoodTimer -= Time.deltaTime;
            // The timer counts down from 0, so each run takes 45 seconds. Metal takes 60.
            WoodTimeLeft = WoodTime + WoodTimer;

            if (WoodTimeLeft <= 0)
            {
                reasourceManagerScript.WoodAmount = reasourceManagerScript.WoodAmount + ExpidWood;
                // The worker taken in GetWood comes back here, and ReasourceManager caps the total
                // at MaxManPower.
                reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount + 1;

                //Yeah time ended
                WoodClicked = false; //Allows to start timer again
                WoodTimeLeft = WoodTime; //End Timer
                WoodTimer = 0;
            }
        }

        if (MetalClicked == true && reasourceManagerScript.ManPowerAmount >= 0)
        {
            MetalTimer -= Time.deltaTime;
            MetalTimeLeft = MetalTime + MetalTimer;

            if (MetalTimeLeft <= 0)
            {
                reasourceManagerScript.MetalAmount = reasourceManagerScript.MetalAmount + ExpidMetal;
                reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount + 1;

                //Yeah time ended
                MetalClicked = false; //Allows to start timer again
                MetalTimeLeft = MetalTime; //End Timer
                MetalTimer = 0;
            }
        }

        if (GoodsClicked == true && reasourceManagerScript.ManPowerAmount >= 0)
        {
            GoodsTimer -= Time.deltaTime;
            GoodsTimeLeft = GoodsTime + GoodsTimer;

            if (GoodsTimeLeft <= 0)
            {
                // Goods are stored in InventoryManager, not ReasourceManager, and nothing shown
                // caps them; InventoryManager.sellGoods turns them into gold.
                inventoryManagerScript.GoodsAmount = inventoryManagerScript.GoodsAmount + ExpidGoods;
                reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount + 1;

                //Yeah time ended
                GoodsClicked = false; //Allows to start timer again
                GoodsTimeLeft = GoodsTime; //End Timer
                GoodsTimer = 0;
            }
        }

        if (ArmyClicked == true && reasourceManagerScript.ManPowerAmount >= 0)
        {
            ArmyTimer -= Time.deltaTime;
            ArmyTimeLeft = ArmyTime + ArmyTimer;

            if (ArmyTimeLeft <= 0)
            {
                reasourceManagerScript.ArmyAmount = reasourceManagerScript.ArmyAmount + ExpidArmy;
                reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount + 1;

                //Yeah time ended
                ArmyClicked = false; //Allows to start timer again
                ArmyTimeLeft = ArmyTime; //End Timer
                ArmyTimer = 0;
            }
        }

        if (MoraleClicked == true && reasourceManagerScript.ManPowerAmount >= 0)
        {
            MoraleTimer -= Time.deltaTime;
            MoraleTimeLeft = MoraleTime + MoraleTimer;

            if (MoraleTimeLeft <= 0)
            {
                // MaxMorale defaults to 20, the same as the starting morale, so this reward only
                // adds anything after morale has dropped, e.g. after a random event halves it.
                reasourceManagerScript.MoraleAmount = reasourceManagerScript.MoraleAmount + ExpidMorale;
                reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount + 1;

                //Yeah time ended
                MoraleClicked = false; //Allows to start timer again
                MoraleTimeLeft = MoraleTime; //End Timer
                MoraleTimer = 0;
            }
        }

        // All five texts refresh every frame, and an idle run shows its full duration.
        WoodExpidTimerTXT.text = WoodTimeLeft.ToString() + " : Left";
        MetalExpidTimerTXT.text = MetalTimeLeft.ToString() + " : Left";
        GoodsExpidTimerTXT.text = GoodsTimeLeft.ToString() + " : Left";
        ArmyExpidTimerTXT.text = ArmyTimeLeft.ToString() + " : Left";
        MoraleExpidTimerTXT.text = MoraleTimeLeft.ToString() + " : Left";
    }
    /// <summary>
    /// An expedition starts only when it is not already running and a worker is free.
    /// </summary>
    public void GetWood()
    {
        if (WoodClicked == false && reasourceManagerScript.ManPowerAmount >= 1)
        {
            WoodClicked = true;
            // Man power is spent at the start. With the default of 2, two expeditions can run at
            // once, and a third waits until one finishes.
            reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount - 1;
        }
    }
    public void GetMetal()
    {
        if (MetalClicked == false && reasourceManagerScript.ManPowerAmount >= 1)
        {
            MetalClicked = true;
            reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount - 1;
        }
    }
    /// <summary>
    /// Starts the goods run, not a gold one: it sets GoodsClicked, and the reward goes to
    /// GoodsAmount.
    /// </summary>
    public void GetGold()
    {
        if (GoodsClicked == false && reasourceManagerScript.ManPowerAmount >= 1)
        {
            GoodsClicked = true;
            reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount - 1;
        }
    }

    public void GetArmy()
    {
        if (ArmyClicked == false && reasourceManagerScript.ManPowerAmount >= 1)
        {
            ArmyClicked = true;
            reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount - 1;
        }
    }

    public void GetMorale()
    {
        if (MoraleClicked == false && reasourceManagerScript.ManPowerAmount >= 1)
        {
            MoraleClicked = true;
            reasourceManagerScript.ManPowerAmount = reasourceManagerScript.ManPowerAmount - 1;
        }
    }
}
