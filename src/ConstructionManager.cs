/*
 * Handles one-time purchases of buildings paid in wood, metal and gold from ReasourceManager. Each
 * construction method checks all three costs first and deducts them only when all are met. It may
 * then set new storage caps, shows the building object and destroys its button. Caps are assigned,
 * not added, so the most recent building that sets a cap decides it.
 */
using UnityEngine;

public class ConstructionManager : MonoBehaviour
{
    public ReasourceManager reasourceManagerScript;

    public int MBIncreaseWoodCap = 20;
    public int MBIncreaseMetalCap = 20;
    public int MBIncreaseGoldCap = 200;
    public int MBMetalCost = 10;
    public int MBWoodCost = 10;
    public int MBGoldCost = 50;
    public GameObject MBButton;
    public GameObject MainBuilding;

    public int WMIncreaseWoodCap = 40;
    public int WMMetalCost = 10;
    public int WMWoodCost = 20;
    public int WMGoldCost = 150;
    public GameObject WMButton;
    public GameObject WoodMill;

    public int MineIncreaseMetalCap = 40;
    public int MineMetalCost = 20;
    public int MineWoodCost = 20;
    public int MineGoldCost = 190;
    public GameObject MineButton;
    public GameObject Mine;

    public int BankIncreaseGoldCap = 400;
    public int BankMetalCost = 15;
    public int BankWoodCost = 20;
    public int BankGoldCost = 180;
    public GameObject BankButton;
    public GameObject Bank;

    public int VillageArtMetalCost = 15;
    public int VillageArtWoodCost = 20;
    public int VillageArtGoldCost = 180;
    public GameObject VillageArtButton;
    public GameObject VillageArt;

    public int VillageArt2MetalCost = 15;
    public int VillageArt2WoodCost = 20;
    public int VillageArt2GoldCost = 180;
    public GameObject VillageArt2Button;
    public GameObject VillageArt2;

    private void Update()
    {

    }

    public void mbconstruction()
    {
        // Of the starting stock (10 wood, 10 metal, 100 gold), this is the only affordable
        // building at 10/10/50. Every other building costs 20 wood, above the starting wood cap of
        // 10, and the wood mill's 150 gold also needs the 200 gold cap set here.
        if (reasourceManagerScript.WoodAmount >= MBWoodCost && reasourceManagerScript.MetalAmount >= MBMetalCost && reasourceManagerScript.GoldAmount >= MBGoldCost)
        {
            reasourceManagerScript.WoodAmount -= MBWoodCost;
            reasourceManagerScript.MetalAmount -= MBMetalCost;
            reasourceManagerScript.GoldAmount -= MBGoldCost;

            // Assignment, not addition: the caps become 20, 20 and 200. Building this after the
            // bank would lower GoldCapacity from 400 to 200, and ReasourceManager would then trim
            // stored gold down to it.
            reasourceManagerScript.WoodCapacity = MBIncreaseWoodCap;
            reasourceManagerScript.MetalCapacity = MBIncreaseMetalCap;
            reasourceManagerScript.GoldCapacity = MBIncreaseGoldCap;

            MainBuilding.SetActive(true);
            // Destroying the button keeps the building from being bought twice through it.
            Destroy(MBButton);
        }
    }

    public void wmconstruction()
    {
        if (reasourceManagerScript.WoodAmount >= WMWoodCost && reasourceManagerScript.MetalAmount >= WMMetalCost && reasourceManagerScript.GoldAmount >= WMGoldCost)
        {
            reasourceManagerScript.WoodAmount -= WMWoodCost;
            reasourceManagerScript.MetalAmount -= WMMetalCost;
            reasourceManagerScript.GoldAmount -= WMGoldCost;

            // Sets WoodCapacity to 40, overwriting the 20 set by the main building.
            reasourceManagerScript.WoodCapacity = WMIncreaseWoodCap;

            WoodMill.SetActive(true);
            Destroy(WMButton);
        }
    }

    public void bankconstruction()
    {
        if (reasourceManagerScript.WoodAmount >= BankWoodCost && reasourceManagerScript.MetalAmount >= BankMetalCost && reasourceManagerScript.GoldAmount >= BankGoldCost)
        {
            reasourceManagerScript.WoodAmount -= BankWoodCost;
            reasourceManagerScript.MetalAmount -= BankMetalCost;
            reasourceManagerScript.GoldAmount -= BankGoldCost;

            reasourceManagerScript.GoldCapacity = BankIncreaseGoldCap;

            Bank.SetActive(true);
            Destroy(BankButton);
        }
    }

    public void mineconstruction()
    {
        if (reasourceManagerScript.WoodAmount >= MineWoodCost && reasourceManagerScript.MetalAmount >= MineMetalCost && reasourceManagerScript.GoldAmount >= MineGoldCost)
        {
            reasourceManagerScript.WoodAmount -= MineWoodCost;
            reasourceManagerScript.MetalAmount -= MineMetalCost;
            reasourceManagerScript.GoldAmount -= MineGoldCost;

            // Sets MetalCapacity to 40; the mine's 190 gold cost fits under the 200 cap from the
            // main building but not under the starting 100.
            reasourceManagerScript.MetalCapacity = MineIncreaseMetalCap;

            Mine.SetActive(true);
            Destroy(MineButton);
        }
    }

    /// <summary>
    /// Decoration only: it pays costs like the others but changes no capacity.
    /// </summary>
    public void VillageArtconstruction()
    {
        if (reasourceManagerScript.WoodAmount >= VillageArtWoodCost && reasourceManagerScript.MetalAmount >= VillageArtMetalCost && reasourceManagerScript.GoldAmount >= VillageArtGoldCost)
        {
            reasourceManagerScript.WoodAmount -= VillageArtWoodCost;
            reasourceManagerScript.MetalAmount -= VillageArtMetalCost;
            reasourceManagerScript.GoldAmount -= VillageArtGoldCost;

            VillageArt.SetActive(true);
            Destroy(VillageArtButton);
        }
    }

    public void VillageArt2construction()
    {
        if (reasourceManagerScript.WoodAmount >= VillageArt2WoodCost && reasourceManagerScript.MetalAmount >= VillageArt2MetalCost && reasourceManagerScript.GoldAmount >= VillageArt2GoldCost)
        {
            reasourceManagerScript.WoodAmount -= VillageArt2WoodCost;
            reasourceManagerScript.MetalAmount -= VillageArt2MetalCost;
            reasourceManagerScript.GoldAmount -= VillageArt2GoldCost;

            VillageArt2.SetActive(true);
            Destroy(VillageArt2Button);
        }
    }
}
