/*
 * Runs three separate four-tier shops that spend gold held by the ReasourceManager to raise how
 * much wood, metal or goods the ExpiditionManager's expeditions give. Each Get…Upgrade method
 * takes no arguments. It checks its track's tier index and the current gold against that track's
 * cost. On success it writes the new amount into the expedition manager, takes the gold, sets the
 * next cost, advances the index and rewrites that track's two texts. The amount and cost fields
 * always hold the values for the next purchase, so the first purchase uses their starting values.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManager : MonoBehaviour
{
    /// <summary>
    /// Takes the ExpidWood, ExpidMetal and ExpidGoods values written by the purchases; the other
    /// manager's GoldAmount is both checked and reduced here.
    /// </summary>
    public ExpiditionManager expiditionManagerScript;
    public ReasourceManager reasourceManagerScript;

    /// <summary>
    /// Tiers bought on the wood track, from 0 to 4. Only the branch matching this value can run,
    /// and once it reaches 4 no branch matches.
    /// </summary>
    public int WoodUpIndex;
    /// <summary>
    /// Later tiers replace this value with 15, 20 and 25 before applying it.
    /// </summary>
    public int WoodUpAmount = 10;
    /// <summary>
    /// Tiers cost 50, 100, 150 and 300; 600 is only shown after the last one.
    /// </summary>
    public int WoodUpCost = 50;

    /// <summary>
    /// These labels are written after the gold is already taken, so they need to be assigned.
    /// </summary>
    public Text WoodUpDesTXT;
    public Text WoodUpCostTXT;

    public int MetalUpIndex;
    public int MetalUpAmount = 10;
    public int MetalUpCost = 70;

    public Text MetalUpDesTXT;
    public Text MetalUpCostTXT;

    public int GoodsUpIndex;
    public int GoodsUpAmount = 4;
    public int GoodsUpCost = 60;

    public Text GoodsUpDesTXT;
    public Text GoodsUpCostTXT;

    /// <summary>
    /// Buys at most one tier per call. Example with 120 gold at index 0: since 120 &gt;= 50,
    /// ExpidWood becomes 10, gold drops to 70, the cost becomes 100 and the index becomes 1. With
    /// too little gold, nothing changes.
    /// </summary>
    public void GetWoodUpgrade()
    {
        // The check is inclusive: exactly 50 gold buys this tier and leaves 0.
        if (WoodUpIndex == 0 && reasourceManagerScript.GoldAmount >= WoodUpCost)
        {
            expiditionManagerScript.ExpidWood = WoodUpAmount;
            reasourceManagerScript.GoldAmount-= WoodUpCost;
            WoodUpCost = 100;
            WoodUpIndex = 1;
            // Built after the amount is applied, so it names the amount just granted, while the
            // cost text names the next price.
            WoodUpDesTXT.text = "You have bought better equipment and so can cutt down more trees.Wood Expidition now grants" + WoodUpAmount.ToString() + "Wood.";
            WoodUpCostTXT.text = "Cost : " + WoodUpCost.ToString() + " Gold.";
            // Without this return, the newly set index would let the next branch buy another tier
            // in the same call whenever the remaining gold covered the new cost.
            return;
        }
        if (WoodUpIndex == 1 && reasourceManagerScript.GoldAmount >= WoodUpCost)
        {
            WoodUpAmount = 15;
            expiditionManagerScript.ExpidWood = WoodUpAmount;
            reasourceManagerScript.GoldAmount -= WoodUpCost;
            WoodUpCost = 150;
            WoodUpIndex = 2;
            WoodUpDesTXT.text = "You have bought better equipment and so can cutt down more trees.Wood Expidition now grants" + WoodUpAmount.ToString() + "Wood.";
            WoodUpCostTXT.text = "Cost : " + WoodUpCost.ToString() + " Gold.";
            return;
        }
        if (WoodUpIndex == 2 && reasourceManagerScript.GoldAmount >= WoodUpCost)
        {
            WoodUpAmount = 20;
            expiditionManagerScript.ExpidWood = WoodUpAmount;
            reasourceManagerScript.GoldAmount -= WoodUpCost;
            WoodUpCost = 300;
            WoodUpIndex = 3;
            WoodUpDesTXT.text = "You have bought better equipment and so can cutt down more trees.Wood Expidition now grants" + WoodUpAmount.ToString() + "Wood.";
            WoodUpCostTXT.text = "Cost : " + WoodUpCost.ToString() + " Gold.";
            return;
        }
        // This is the last tier, so no return is needed here.
        if (WoodUpIndex == 3 && reasourceManagerScript.GoldAmount >= WoodUpCost)
        {
            WoodUpAmount = 25;
            expiditionManagerScript.ExpidWood = WoodUpAmount;
            reasourceManagerScript.GoldAmount -= WoodUpCost;
            WoodUpCost = 600;
            WoodUpIndex = 4;
            WoodUpDesTXT.text = "You have bought better equipment and so can cutt down more trees.Wood Expidition now grants " + WoodUpAmount.ToString() + " Wood.";
            WoodUpCostTXT.text = "Cost : " + WoodUpCost.ToString() + " Gold.";
        }
    }

    /// <summary>
    /// Same flow as wood. The tiers cost 70, 140, 210 and 420 and grant 10, 15, 20 and 25, and 840
    /// is only shown after the last tier.
    /// </summary>
    public void GetMetalUpgrade()
    {
        if (MetalUpIndex == 0 && reasourceManagerScript.GoldAmount >= MetalUpCost)
        {
            expiditionManagerScript.ExpidMetal = MetalUpAmount;
            reasourceManagerScript.GoldAmount -= MetalUpCost;
            MetalUpCost = 140;
            MetalUpIndex = 1;
            MetalUpDesTXT.text = "You have bought better equipment and so can go deeper into the mines. Mine Expidition now grants " + MetalUpAmount.ToString() + " Metal.";
            MetalUpCostTXT.text = "Cost : " + MetalUpCost.ToString() + " Gold.";
            return;
        }
        if (MetalUpIndex == 1 && reasourceManagerScript.GoldAmount >= MetalUpCost)
        {
            MetalUpAmount = 15;
            expiditionManagerScript.ExpidMetal = MetalUpAmount;
            reasourceManagerScript.GoldAmount -= MetalUpCost;
            MetalUpCost = 210;
            MetalUpIndex = 2;
            MetalUpDesTXT.text = "You have bought better equipment and so can go deeper into the mines.Mine Expidition now grants " + MetalUpAmount.ToString() + " Metal.";
            MetalUpCostTXT.text = "Cost : " + MetalUpCost.ToString() + " Gold.";
            return;
        }
        if (MetalUpIndex == 2 && reasourceManagerScript.GoldAmount >= MetalUpCost)
        {
            MetalUpAmount = 20;
            expiditionManagerScript.ExpidMetal = MetalUpAmount;
            reasourceManagerScript.GoldAmount -= MetalUpCost;
            MetalUpCost = 420;
            MetalUpIndex = 3;
            MetalUpDesTXT.text = "You have bought better equipment and so can go deeper into the mines. Mine Expidition now grants " + MetalUpAmount.ToString() + " Metal.";
            MetalUpCostTXT.text = "Cost : " + MetalUpCost.ToString() + " Gold.";
            return;
        }
        if (MetalUpIndex == 3 && reasourceManagerScript.GoldAmount >= MetalUpCost)
        {
            MetalUpAmount = 25;
            expiditionManagerScript.ExpidMetal = MetalUpAmount;
            reasourceManagerScript.GoldAmount -= MetalUpCost;
            MetalUpCost = 840;
            MetalUpIndex = 4;
            MetalUpDesTXT.text = "You have bought better equipment and so can go deeper into the mines. Mine Expidition now grants " + MetalUpAmount.ToString() + " Metal.";
            MetalUpCostTXT.text = "Cost : " + MetalUpCost.ToString() + " Gold.";
        }
    }

    /// <summary>
    /// Same flow as wood. The tiers cost 60, 120, 180 and 360 and grant 4, 6, 8 and 10, and 720 is
    /// only shown after the fourth tier.
    /// </summary>
    public void GetGoodsUpgrade()
    {
        if (GoodsUpIndex == 0 && reasourceManagerScript.GoldAmount >= GoodsUpCost)
        {
            expiditionManagerScript.ExpidGoods = GoodsUpAmount;
            reasourceManagerScript.GoldAmount-= GoodsUpCost;
            GoodsUpCost = 120;
            GoodsUpIndex = 1;
            GoodsUpDesTXT.text = "You are more well known in the market around the lands. Trade Expidition now grants " + GoodsUpAmount.ToString() + " Goods.";
            GoodsUpCostTXT.text = "Cost : " + GoodsUpCost.ToString() + " Gold.";
            return;
        }
        if (GoodsUpIndex == 1 && reasourceManagerScript.GoldAmount >= GoodsUpCost)
        {
            GoodsUpAmount = 6;
            expiditionManagerScript.ExpidGoods = GoodsUpAmount;
            reasourceManagerScript.GoldAmount -= GoodsUpCost;
            GoodsUpCost = 180;
            GoodsUpIndex = 2;
            GoodsUpDesTXT.text = "You are more well known in the market around the lands. Trade Expidition now grants " + GoodsUpAmount.ToString() + " Goods.";
            GoodsUpCostTXT.text = "Cost : " + GoodsUpCost.ToString() + " Gold.";
            return;
        }
        if (GoodsUpIndex == 2 && reasourceManagerScript.GoldAmount >= GoodsUpCost)
        {
            GoodsUpAmount = 8;
            expiditionManagerScript.ExpidGoods = GoodsUpAmount;
            reasourceManagerScript.GoldAmount -= GoodsUpCost;
            GoodsUpCost = 360;
            GoodsUpIndex = 3;
            GoodsUpDesTXT.text = "You are more well known in the market around the lands. Trade Expidition now grants " + GoodsUpAmount.ToString() + " Goods.";
            GoodsUpCostTXT.text = "Cost : " + GoodsUpCost.ToString() + " Gold.";
            return;
        }
        if (GoodsUpIndex == 3 && reasourceManagerScript.GoldAmount >= GoodsUpCost)
        {
            GoodsUpAmount = 10;
            expiditionManagerScript.ExpidGoods = GoodsUpAmount;
            reasourceManagerScript.GoldAmount -= GoodsUpCost;
            GoodsUpCost = 720;
            GoodsUpIndex = 4;
            GoodsUpDesTXT.text = "You are more well known in the market around the lands. Trade Expidition now grants " + GoodsUpAmount.ToString() + " Goods.";
            GoodsUpCostTXT.text = "Cost : " + GoodsUpCost.ToString() + " Gold.";
        }
    }
}
