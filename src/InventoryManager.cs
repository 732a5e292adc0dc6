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
        WoodAmountTXT.text = reasourceManagerScript.WoodAmount.ToString() + "/" + reasourceManagerScript.WoodCapacity.ToString();
        GoodsAmountTXT.text = GoodsAmount.ToString();
        MetalAmountTXT.text = reasourceManagerScript.MetalAmount.ToString() + "/" + reasourceManagerScript.MetalCapacity.ToString();
    }

    /// <summary>
    /// Nothing is checked before selling. Wood or metal at 0 goes to -1 and is clamped back to 0
    /// next frame, so the gold is gained anyway. Gold above GoldCapacity is cut to the cap.
    /// </summary>
    public void sellWood()
    {
        reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + WoodSellPrice;
        reasourceManagerScript.WoodAmount -= 1;
    }

    public void sellGoods()
    {
        reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + GoodsSellPrice;
        // Goods have no lower clamp and can go negative.
        GoodsAmount--;
    }
    public void sellMetal()
    {
        reasourceManagerScript.GoldAmount = reasourceManagerScript.GoldAmount + MetalSellPrice;
        reasourceManagerScript.MetalAmount -= 1;
    }
}
