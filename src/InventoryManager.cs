/*
 * Turns wood, metal and goods into gold at fixed prices, one unit per call, and shows current
 * stock each frame. Goods are counted here, while wood, metal and gold live in ReasourceManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour
{
    public ReasourceManager reasourceManagerScript;

    public int GoodsAmount;
    public int GoodsSellPrice = 30;
    public Text GoodsAmountTXT;

    public int WoodSellPrice = 2;
    public Text WoodAmountTXT;

    public int MetalSellPrice = 5;
    public Text MetalAmountTXT;

    private void Update()
    {
        // Shows stock against the caps from ReasourceManager; goods have no cap, so only their
        // count is shown.
        WoodAmountTXT.text = reasourceManagerScript.WoodAmount.ToString() + "/" + reasourceManagerScript.WoodCapacity.ToString();
        GoodsAmountTXT.text = GoodsAmount.ToString();
        MetalAmountTXT.text = reasourceManagerScript.MetalAmount.ToString() + "/" + reasourceManagerScript.MetalCapacity.ToString();
    }

    /// <summary>
    /// Each sale needs one of the item in stock. Gold above GoldCapacity is cut to the cap.
    /// </summary>
    public void sellWood()
    {
        if (reasourceManagerScript.WoodAmount > 0)
        {
            reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + WoodSellPrice;
            reasourceManagerScript.WoodAmount -= 1;
        }
    }

    public void sellGoods()
    {
        if (GoodsAmount > 0)
        {
            // At 30 gold each, selling 3 goods in turn adds 90 gold and leaves 0 goods.
            reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + GoodsSellPrice;
            GoodsAmount--;
        }
    }
    public void sellMetal()
    {
        if (reasourceManagerScript.MetalAmount > 0)
        {
            reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + MetalSellPrice;
            reasourceManagerScript.MetalAmount -= 1;
        }
    }
}
