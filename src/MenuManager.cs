/*
 * Switches between six UI panels. Each panel method activates its own panel and deactivates the
 * other five, so exactly one is visible after any of those calls, and quitGame closes the
 * application.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public GameObject Construction;
    public GameObject MainMenu;
    public GameObject Inventory;
    public GameObject Upgrades;
    public GameObject Expiditions;
    public GameObject Attack;

    /// <summary>
    /// Every method sets all six panels. A new panel needs a SetActive line in each method, or it
    /// keeps its previous state when another panel opens.
    /// </summary>
    public void construction()
    {
        Construction.SetActive(true);
        MainMenu.SetActive(false);
        Inventory.SetActive(false);
        Upgrades.SetActive(false);
        Expiditions.SetActive(false);
        Attack.SetActive(false);
    }

    public void mainMenu()
    {
        Construction.SetActive(false);
        MainMenu.SetActive(true);
        Inventory.SetActive(false);
        Upgrades.SetActive(false);
        Expiditions.SetActive(false);
        Attack.SetActive(false);
    }

    public void inventory()
    {
        Construction.SetActive(false);
        MainMenu.SetActive(false);
        Inventory.SetActive(true);
        Upgrades.SetActive(false);
        Expiditions.SetActive(false);
        Attack.SetActive(false);
    }

    public void upgrades()
    {
        Construction.SetActive(false);
        MainMenu.SetActive(false);
        Inventory.SetActive(false);
        Upgrades.SetActive(true);
        Expiditions.SetActive(false);
        Attack.SetActive(false);
    }

    public void expiditions()
    {
        Construction.SetActive(false);
        MainMenu.SetActive(false);
        Inventory.SetActive(false);
        Upgrades.SetActive(false);
        Expiditions.SetActive(true);
        Attack.SetActive(false);
    }

    public void attack()
    {
        Construction.SetActive(false);
        MainMenu.SetActive(false);
        Inventory.SetActive(false);
        Upgrades.SetActive(false);
        Expiditions.SetActive(false);
        Attack.SetActive(true);
    }

    public void quitGame()
    {
        // Application.Quit has no effect in the Unity editor; it only closes a built player.
        Application.Quit();
    }
}
