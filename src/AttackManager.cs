/*
 * Runs three timed raids that each trade 10 army for a fixed payout of wood, metal or gold. A
 * button calls attackWood, attackMetal or attackGold, which charges the army and sets the matching
 * flag. Update then counts that raid down each frame. When it reaches zero, Update adds the payout
 * to ReasourceManager and clears the flag so the raid can be started again. All three raids share
 * the army pool in ReasourceManager, and their timer texts are rewritten every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class AttackManager : MonoBehaviour
{
    public ReasourceManager reasourceManagerScript;

    /// <summary>
    /// Payout added to WoodAmount when a wood raid ends; ReasourceManager cuts back anything over
    /// WoodCapacity.
    /// </summary>
    public int AttackWood = 10;
    public Text WoodAttckTimerTXT;
    public float WoodAttackTimer = 0f;
    public float WoodAttackTime = 30f;
    public float WoodAttackTimeLeft = 30f;
    public bool WoodArmyClicked = false;

    public int AttackMetal = 10;
    public Text MetalAttackTimerTXT;
    public float MetalAttackTimer = 0f;
    public float MetalAttackTime = 30f;
    public float MetalAttackTimeLeft = 30f;
    public bool MetalArmyClicked = false;

    public int AttackGold = 20;
    public Text GoldAttackTimerTXT;
    public float GoldAttackTimer = 0f;
    public float GoldAttackTime = 30f;
    public float GoldAttackTimeLeft = 30f;
    public bool GoldArmyClicked = false;

    void Update()
    {
        // The countdown only advances while at least 10 army remain after the cost was paid. With
        // the default 10 army, a started raid leaves 0, so it stays paused until army climbs back
        // to 10.
        if (WoodArmyClicked == true && reasourceManagerScript.ArmyAmount >= 10)
        {
            WoodAttackTimer -= Time.deltaTime;
            // The timer counts down from 0, so each raid takes 30 seconds.
            WoodAttackTimeLeft = WoodAttackTime + WoodAttackTimer;

            if (WoodAttackTimeLeft <= 0)
            {
                reasourceManagerScript.WoodAmount = reasourceManagerScript.WoodAmount + AttackWood;

                //Yeah time ended
                WoodArmyClicked = false; //Allows to start timer again
                WoodAttackTimeLeft = WoodAttackTime; //End Timer
                WoodAttackTimer = 0;
            }
        }

        if (MetalArmyClicked == true && reasourceManagerScript.ArmyAmount >= 10)
        {
            MetalAttackTimer -= Time.deltaTime;
            MetalAttackTimeLeft = MetalAttackTime + MetalAttackTimer;

            if (MetalAttackTimeLeft <= 0)
            {
                reasourceManagerScript.MetalAmount = reasourceManagerScript.MetalAmount + AttackMetal;

                //Yeah time ended
                MetalArmyClicked = false; //Allows to start timer again
                MetalAttackTimeLeft = MetalAttackTime; //End Timer
                MetalAttackTimer = 0;
            }
        }

        if (GoldArmyClicked == true && reasourceManagerScript.ArmyAmount >= 10)
        {
            GoldAttackTimer -= Time.deltaTime;
            GoldAttackTimeLeft = GoldAttackTime + GoldAttackTimer;

            if (GoldAttackTimeLeft <= 0)
            {
                reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + AttackGold;

                //Yeah time ended
                GoldArmyClicked = false; //Allows to start timer again
                GoldAttackTimeLeft = GoldAttackTime; //End Timer
                GoldAttackTimer = 0;
            }
        }

        // Written every frame whether or not a raid runs, so an idle raid shows its full time (30
        // by default) and a running one shows fractional seconds.
        WoodAttckTimerTXT.text = WoodAttackTimeLeft.ToString() + " : Left";
        MetalAttackTimerTXT.text = MetalAttackTimeLeft.ToString() + " : Left";
        GoldAttackTimerTXT.text = GoldAttackTimeLeft.ToString() + " : Left";
    }

    /// <summary>
    /// A raid starts only when it is not already running and 10 army can be paid.
    /// </summary>
    public void attackWood()
    {
        if (WoodArmyClicked == false && reasourceManagerScript.ArmyAmount >= 10)
        {
            WoodArmyClicked = true;
            // The cost is paid when the raid starts, not when it ends.
            reasourceManagerScript.ArmyAmount = reasourceManagerScript.ArmyAmount - 10;
        }
    }

    public void attackMetal()
    {
        if (MetalArmyClicked == false && reasourceManagerScript.ArmyAmount >= 10)
        {
            MetalArmyClicked = true;
            reasourceManagerScript.ArmyAmount -= 10;
        }
    }

    public void attackGold()
    {
        if (GoldArmyClicked == false && reasourceManagerScript.ArmyAmount >= 10)
        {
            GoldArmyClicked = true;
            reasourceManagerScript.ArmyAmount -= 10;
        }
    }
}
