/*
 * Tracks stored crops and drinks against a storage capacity and keeps the inventory and recipe
 * labels in step. Start finds each label's child Text named "Text", refreshes the display, and
 * then flips both canvases through GameManager. Farms add items with placeFarmItemInInventory,
 * silos raise the capacity, selling turns items into cash through GameManager.ChangeCash, and
 * crafting turns five crops into one drink. Each method that changes counts ends with
 * UpdateInventoryUI, so Start must have run first and found every label.
 */
using UnityEngine;
using UnityEngine.UI;

public class inventoryManagement : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AppleTextAmount = SetupTextItem(AppleInventoryObject);
        AppleCiderTextAmount = SetupTextItem(AppleCiderInventoryObject);
        GrapeTextAmount = SetupTextItem(GrapeInventoryObject);
        WineTextAmount = SetupTextItem(WineInventoryObject);

        wineRecipeTextAmount = SetupRecipeTextItem(wineRecipeObject);
        appleCiderRecipeTextAmount = SetupRecipeTextItem(AppleCiderRecipeObject);

        UpdateInventoryUI();
        // Each canvas is flipped once here, so one that starts active ends hidden.
        GameManager.Singleton().ToggleInventory();
        GameManager.Singleton().ToggleRecipeList();
    }

    Text SetupTextItem(GameObject obj)
    {
        // Returns the first Text in obj or its children whose object is named "Text", or null if
        // there is none.
        Text[] list = obj.GetComponentsInChildren<Text>();
        foreach (Text l in list)
        {
            if (l.transform.name == "Text")
            {
                return l;
            }

        }
        return null;
    }

    Text SetupRecipeTextItem(GameObject obj)
    {
        // Same name-based lookup as SetupTextItem, used for the recipe labels.
        Text[] list = obj.GetComponentsInChildren<Text>();
        foreach (Text l in list)
        {
            if (l.transform.name == "Text")
            {
                return l;
            }

        }
        return null;
    }

    public int GetAvailableInventorySpace()
    {
        // Capacity starts at 0, so nothing fits until a silo is built. One silo gives 100, and a
        // harvested batch of 20 leaves 80.
        return maxItemCount - currentItemCount;
    }

    /// <summary>
    /// Slots added per silo.
    /// </summary>
    private const int siloStorageIncreaseAmount = 100;
    public void CreateNewSilo()
    {
        maxItemCount += siloStorageIncreaseAmount;
        UpdateInventoryUI();
    }

    public void UpdateInventoryUI()
    {
        storageSpaceText.text = currentItemCount + " / " + maxItemCount + " Items";

        AppleTextAmount.text = numbOfApple.ToString();
        GrapeTextAmount.text = numbOfGrapes.ToString();

        AppleCiderTextAmount.text = numbOfAppleCider.ToString();
        WineTextAmount.text = numbOfWine.ToString();

        // The recipe labels show how many drinks can be crafted now, using integer division: 23
        // apples / 5 = 4 ciders.
        appleCiderRecipeTextAmount.text = (numbOfApple / costOfCider).ToString();
        wineRecipeTextAmount.text = (numbOfGrapes / costOfWine).ToString();
    }

    public void placeFarmItemInInventory(hoverItemController.farmTypes type, int amount)
    {
        switch (type)
        {
            case hoverItemController.farmTypes.APPLE_FARM:
                numbOfApple += amount;
                break;
            case hoverItemController.farmTypes.GRAPE_FARM:
                numbOfGrapes += amount;
                break;
        }
        // Used space grows by the amount for any type passed in.
        currentItemCount += amount;

        UpdateInventoryUI();
    }

    public void Sell1Apple()
    {
        // Selling one does nothing at zero; otherwise it adds one unit's price and frees one slot.
        if (numbOfApple <= 0)
        {
            return;
        }
        currentItemCount--;
        GameManager.Singleton().ChangeCash(appleSellCost);
        numbOfApple -= 1;

        UpdateInventoryUI();
    }
    public void SellAllApples()
    {
        // No guard is needed here. With 0 apples this adds 0 cash, and 7 apples add 7 × 20 = 140.
        currentItemCount -= numbOfApple;
        GameManager.Singleton().ChangeCash(appleSellCost * numbOfApple);
        numbOfApple = 0;

        UpdateInventoryUI();
    }
    public void Sell1Grape()
    {
        if (numbOfGrapes <= 0)
        {
            return;
        }
        currentItemCount--;
        GameManager.Singleton().ChangeCash(grapeSellCost);
        numbOfGrapes -= 1;

        UpdateInventoryUI();
    }
    public void SellAllGrapes()
    {
        currentItemCount -= numbOfGrapes;
        GameManager.Singleton().ChangeCash(grapeSellCost * numbOfGrapes);
        numbOfGrapes = 0;

        UpdateInventoryUI();
    }

    public void Sell1Cider()
    {
        if (numbOfAppleCider <= 0)
        {
            return;
        }
        currentItemCount--;
        // Drinks sell for 200 each, ten times a single crop.
        GameManager.Singleton().ChangeCash(appleCiderSellCost);
        numbOfAppleCider -= 1;

        UpdateInventoryUI();
    }
    public void SellAllCider()
    {
        currentItemCount -= numbOfAppleCider;
        GameManager.Singleton().ChangeCash(appleCiderSellCost * numbOfAppleCider);
        numbOfAppleCider = 0;

        UpdateInventoryUI();
    }
    public void Sell1Wine()
    {
        if (numbOfWine <= 0)
        {
            return;
        }
        currentItemCount--;
        GameManager.Singleton().ChangeCash(wineSellCost);
        numbOfWine -= 1;

        UpdateInventoryUI();
    }
    public void SellAllWine()
    {
        currentItemCount -= numbOfWine;
        GameManager.Singleton().ChangeCash(wineSellCost * numbOfWine);
        numbOfWine = 0;

        UpdateInventoryUI();
    }

    public void Craft1AppleCider()
    {
        if (numbOfApple >= costOfCider)
        {
            numbOfApple -= costOfCider;
            numbOfAppleCider += 1;
            // Five apples leave and one cider enters, so used space drops by costOfCider - 1 = 4.
            currentItemCount -= (costOfCider - 1);

            UpdateInventoryUI();
        }
    }

    public void CraftAllAppleCider()
    {
        // Too few apples returns early, without refreshing the labels.
        if (numbOfApple < costOfCider)
        {
            return;
        }

        // Repeats until fewer than five apples remain: 23 apples give 4 ciders, leave 3 apples and
        // free 16 slots.
        while (numbOfApple >= costOfCider)
        {
            numbOfApple -= costOfCider;
            numbOfAppleCider += 1;
            currentItemCount -= (costOfCider - 1);
        }
        UpdateInventoryUI();
    }

    public void Craft1Wine()
    {
        if (numbOfGrapes >= costOfWine)
        {
            numbOfGrapes -= costOfWine;
            numbOfWine += 1;
            // Wine frees space the same way: 5 grapes out, 1 wine in, 4 slots freed.
            currentItemCount -= (costOfWine - 1);

            UpdateInventoryUI();
        }
    }

    public void CraftAllWine()
    {
        if (numbOfGrapes < costOfWine)
        {
            return;
        }

        while (numbOfGrapes >= costOfWine)
        {
            numbOfGrapes -= costOfWine;
            numbOfWine += 1;
            // Each loop pass frees 4 slots, e.g. 12 grapes give 2 wine, leave 2 grapes and free 8
            // slots.
            currentItemCount -= (costOfWine - 1);
        }
        UpdateInventoryUI();
    }

    /// <summary>
    /// Dispatches on string keys, e.g. ("wine", "all") calls SellAllWine. An unknown type, or a
    /// quantity other than "1" or "all", does nothing.
    /// </summary>
    public void SellItem(string type, string quantity)
    {
        if (quantity == "1")
        {
            switch (type)
            {
                case "apple":
                    Sell1Apple();
                    break;
                case "grape":
                    Sell1Grape();
                    break;
                case "applecider":
                    Sell1Cider();
                    break;
                case "wine":
                    Sell1Wine();
                    break;
            }
        }
        else if (quantity == "all")
        {
            switch (type)
            {
                case "apple":
                    SellAllApples();
                    break;
                case "grape":
                    SellAllGrapes();
                    break;
                case "applecider":
                    SellAllCider();
                    break;
                case "wine":
                    SellAllWine();
                    break;
            }
        }
    }

    static inventoryManagement im;
    public static inventoryManagement Singleton()
    {
        if (!im)
        {
            im = FindObjectOfType<inventoryManagement>();
        }

        return im;
    }

    /// <summary>
    /// Slots in use across all four item kinds; starts at 0.
    /// </summary>
    int currentItemCount;
    /// <summary>
    /// Capacity, raised only by CreateNewSilo.
    /// </summary>
    int maxItemCount;

    public Text storageSpaceText;

    public GameObject AppleInventoryObject;
    Text AppleTextAmount;

    public GameObject AppleCiderInventoryObject;
    Text AppleCiderTextAmount;

    public GameObject AppleCiderRecipeObject;
    Text appleCiderRecipeTextAmount;


    public GameObject GrapeInventoryObject;
    Text GrapeTextAmount;

    public GameObject WineInventoryObject;
    Text WineTextAmount;

    public GameObject wineRecipeObject;
    Text wineRecipeTextAmount;


    int numbOfApple = 0;
    int numbOfAppleCider = 0;
    int numbOfGrapes = 0;
    int numbOfWine = 0;

    /// <summary>
    /// Per-unit sale prices. Crafting turns five apples worth 100 into one cider worth 200.
    /// </summary>
    int appleSellCost = 20;
    int appleCiderSellCost = 200;

    int grapeSellCost = 20;
    int wineSellCost = 200;

    /// <summary>
    /// Crops per drink; the recipe labels divide by these too.
    /// </summary>
    int costOfCider = 5;
    /// <summary>
    /// Grapes per wine, used the same way as costOfCider.
    /// </summary>
    int costOfWine = 5;
}
