/*
 * Holds the shared pools of wood, metal, gold, man power, army and morale, which the other
 * managers read and change directly. Each frame Update shows every amount against its cap and then
 * clamps it into the range 0 to cap. It also loads the game over scene when morale reaches zero.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ReasourceManager : MonoBehaviour
{
    public Text WoodTXT; //Reasource Wood
    /// <summary>
    /// Starts equal to WoodCapacity, so the stock begins full; the same holds for metal, gold, man
    /// power and morale, while army starts at 10 of 100.
    /// </summary>
    public int WoodAmount = 10;
    public int WoodCapacity = 10;

    public Text MetalTXT; //Reasource Metal
    public int MetalAmount = 10;
    public int MetalCapacity = 10;

    public Text GoldTXT; //Reasource Gold
    public int GoldAmount = 100;
    public int GoldCapacity = 100;

    public Text ManPowerTXT; //Reasource ManPower
    public int ManPowerAmount = 2;
    public int MaxManPower = 2;

    public Text ArmyTXT; //Reasource Army
    public int ArmyAmount = 10;
    public int MaxArmy = 100;

    public Text MoraleTXT; //Reasource Morale
    public int MoraleAmount = 20;
    public int MaxMorale = 20;

    private void Update()
    {
        // Text is written before the clamp, so a value pushed past its cap by another script shows
        // for one frame, e.g. 13/10, before being set back to 10.
        WoodTXT.text = "Wood: " + WoodAmount.ToString() + "/" + WoodCapacity.ToString();
        if (WoodAmount >= WoodCapacity)
        {
            WoodAmount = WoodCapacity;
        }
        else if (WoodAmount <= 0)
        {
            WoodAmount = 0;
        }

        MetalTXT.text = "Metal: " + MetalAmount.ToString() + "/" + MetalCapacity.ToString();
        if(MetalAmount >= MetalCapacity)
        {
            MetalAmount = MetalCapacity;
        }
        else if(MetalAmount <=0)
        {
            MetalAmount = 0;
        }

        GoldTXT.text = "Gold: " + GoldAmount.ToString() + "/" + GoldCapacity.ToString();
        if(GoldAmount >= GoldCapacity)
        {
            GoldAmount = GoldCapacity;
        }
        else if(GoldAmount <=0)
        {
            GoldAmount = 0;
        }

        ManPowerTXT.text = "Man power: " + ManPowerAmount.ToString() + "/" + MaxManPower.ToString();
        if(ManPowerAmount>=MaxManPower)
        {
            ManPowerAmount = MaxManPower;
        }
        else if(ManPowerAmount <=0)
        {
            ManPowerAmount = 0;
        }

        ArmyTXT.text = "Army : " + ArmyAmount.ToString() + "/" + MaxArmy.ToString();
        if(ArmyAmount >= MaxArmy)
        {
            ArmyAmount = MaxArmy;
        }
        else if(ArmyAmount <= 0)
        {
            ArmyAmount = 0;
        }

        MoraleTXT.text = "Morale : " + MoraleAmount.ToString() + "/" + MaxMorale.ToString();
        if(MoraleAmount >= MaxMorale)
        {
            MoraleAmount = MaxMorale;
        }
        else if(MoraleAmount <= 0)
        {
            // Only morale ends the game; the other pools just stop at 0.
            MoraleAmount = 0;
            if(MoraleAmount == 0)
            {
                SceneManager.LoadScene("GAME OVER");
            }
        }
    }
}
