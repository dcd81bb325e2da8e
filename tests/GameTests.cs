// Each test loads the scene that example/ builds and plays it as a player does: typed commands,
// that is mouse moves, clicks, keys and the panels' buttons.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the static scene and input, so the assembly runs them one at a time, and each
/// one begins with FarmScene.Load.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The first click picks the silo selector at (-8, 0); the second places the preview at (3, 0),
    /// where the silo stays.
    /// </summary>
    const string Silo = "mouse -8 0;click;mouse 3 0;click";
    const string GrapeFarm = "mouse -8 2;click;mouse 0 -1;click";
    const string AppleFarm = "mouse -8 4;click;mouse 0 2;click";
    /// <summary>
    /// After 10.5 s plus the 0.1 s that each command adds, the click lands where the mouse last
    /// was, on the farm just placed.
    /// </summary>
    const string GrowAndHarvest = "wait 10.5;click";

    /// <summary>
    /// With no lines this runs only the 0.1 s that Load runs.
    /// </summary>
    static FarmScene Play(params string[] lines)
    {
        FarmScene scene = FarmScene.Load();
        scene.Do(lines);
        return scene;
    }

    /// <summary>
    /// Only live objects are found, so destroyed clones and prefabs never match; clones carry the
    /// "(Clone)" suffix.
    /// </summary>
    static GameObject[] Find(string name) => Scene.Objects.Where(o => o.name == name).ToArray();

    [Fact]
    public void StartingShowsTheCashAndHidesThePanels()
    {
        FarmScene scene = Play();
        Assert.Equal("$1700", scene.cashText.text);
        Assert.Equal("0 / 0 Items", scene.storageText.text);
        Assert.False(scene.inventoryPanel.activeSelf);
        Assert.False(scene.recipePanel.activeSelf);
    }

    [Fact]
    public void CalendarMovesOneDayEveryTwoSeconds()
    {
        // 4.5 s plus 0.1 s from Load and 0.1 s after the command makes 4.7 s, which the test
        // expects to read as the 3rd of month 1.
        Play("wait 4.5");
        ClimateManager.Date date = ClimateManager.Singleton().GetCurrentDate();
        Assert.Equal((3, 1, 2000, ClimateManager.SeasonEnum.WINTER), (date.day, date.month, date.year, date.season));
    }

    [Fact]
    public void MonthsRollOverIntoTheirSeasonsAndTheNextYear()
    {
        FarmScene scene = Play();
        var firstDays = new List<(int, int, ClimateManager.SeasonEnum)>();
        ClimateManager.Date date = ClimateManager.Singleton().GetCurrentDate();
        // Runs one second at a time, for at most 800 s, until the year leaves 2000, and records
        // the first day and season each time the month changes.
        for (int second = 0; second < 800 && date.year == 2000; second++)
        {
            scene.Run(1.0f);
            ClimateManager.Date next = ClimateManager.Singleton().GetCurrentDate();
            if (next.month != date.month)
            {
                firstDays.Add((next.day, next.month, next.season));
            }
            date = next;
        }
        var (winter, spring, summer, autumn) = (ClimateManager.SeasonEnum.WINTER, ClimateManager.SeasonEnum.SPRING, ClimateManager.SeasonEnum.SUMMER, ClimateManager.SeasonEnum.AUTUMN);
        var seasons = new[] { winter, spring, spring, spring, summer, summer, summer, autumn, autumn, autumn, autumn, winter };
        // Twelve month changes: months 2 to 12, then month 1 when i is 11, for the new year.
        Assert.Equal(seasons.Select((season, i) => (1, i == 11 ? 1 : i + 2, season)), firstDays);
        Assert.Equal(2001, date.year);
    }

    [Fact]
    public void ChoosingABuildingReplacesTheEarlierPreview()
    {
        Play("mouse -8 4;click;mouse -8 2;click");
        Assert.Empty(Find("AppleFarmHover(Clone)"));
        Assert.Single(Find("GrapeFarmHover(Clone)"));
        Assert.Equal(hoverItemController.farmTypes.GRAPE_FARM, hoverItemController.Singleton().GetHoverFarmType());
    }

    [Fact]
    public void PreviewFollowsTheMouse()
    {
        Play("mouse -8 0;click;mouse 2.5 1");
        Assert.Equal(new Vector3(2.5f, 1.0f, -1.0f), Find("SiloBuildingHover(Clone)")[0].transform.position);
    }

    [Fact]
    public void PreviewOverABuildingTurnsRedAndCannotBePlaced()
    {
        // The second preview at (3.5, 0) overlaps the silo at (3, 0), since 0.5 × 2 < 1 + 1, so it
        // turns red and the click places nothing; the cash stays at 1700 − 700.
        FarmScene scene = Play(Silo, "mouse -8 0;click;mouse 3.5 0;click");
        SpriteRenderer preview = Find("SiloBuildingHover(Clone)")[0].GetComponent<SpriteRenderer>();
        Assert.Equal(new Color(1.0f, 0.4f, 0.4f, 0.7f), preview.color);
        Assert.Single(Find("SiloBuilding(Clone)"));
        Assert.Equal("$1000", scene.cashText.text);

        // Moving the mouse away from the silo brings back white, and a right click drops the
        // preview.
        scene.Do("mouse 3 3");
        Assert.Equal(Color.white, preview.color);
        scene.Do("rightclick");
        Assert.Empty(Find("SiloBuildingHover(Clone)"));
    }

    [Fact]
    public void PlacingASiloPaysForItAndAddsStorage()
    {
        FarmScene scene = Play(Silo);
        Assert.Equal(new Vector3(3.0f, 0.0f, -1.0f), Find("SiloBuilding(Clone)")[0].transform.position);
        Assert.Empty(Find("SiloBuildingHover(Clone)"));
        Assert.Equal("$1000", scene.cashText.text);
        Assert.Equal("0 / 100 Items", scene.storageText.text);
    }

    [Fact]
    public void BuildingsThatCannotBePaidForRemoveThemselves()
    {
        // The grape farm leaves $200 after the silo's $1000, so the second silo, the apple farm
        // and the second grape farm cannot be paid for and each one is removed.
        FarmScene scene = Play(Silo, GrapeFarm, "mouse -8 0;click;mouse 6 2;click", AppleFarm, "mouse -8 2;click;mouse 6 -1;click");
        Assert.Single(Find("GrapeFarm(Clone)"));
        Assert.Single(Find("SiloBuilding(Clone)"));
        Assert.Equal("$200", scene.cashText.text);
        Assert.Equal("0 / 100 Items", scene.storageText.text);
    }

    [Fact]
    public void AFarmGrowsAndIsHarvestedIntoStorage()
    {
        FarmScene scene = Play(Silo, AppleFarm, "wait 5");
        GameObject farm = Find("AppleFarm(Clone)")[0];
        Transform[] parts = farm.GetComponentsInChildren<Transform>();
        // About 5.2 s after placing, four or five of the ten icons show; the range allows for
        // frame timing.
        Assert.InRange(parts.Count(t => t.name.StartsWith("Icon") && t.gameObject.activeSelf), 4, 5);
        Assert.False(farm.GetComponent<AppleFarm>().basket.activeSelf);

        scene.Do("wait 5.2");
        Assert.True(farm.GetComponent<AppleFarm>().basket.activeSelf);
        // The mouse is still on the farm, so this click harvests it: the farm goes and 20 apples
        // are stored.
        scene.Do("click");
        Assert.Empty(Find("AppleFarm(Clone)"));
        Assert.Equal("20 / 100 Items", scene.storageText.text);
    }

    [Fact]
    public void AFarmWithoutRoomInStorageStays()
    {
        // With no silo the storage is 0 / 0, so there is no room and the farm stays.
        FarmScene scene = Play(AppleFarm, GrowAndHarvest);
        Assert.Single(Find("AppleFarm(Clone)"));
        Assert.Equal("0 / 0 Items", scene.storageText.text);
    }

    [Fact]
    public void ASiloClickTogglesTheInventoryAndKeyIRefreshesIt()
    {
        FarmScene scene = Play(Silo, "click");
        Assert.True(scene.inventoryPanel.activeSelf);
        scene.Do("click");
        Assert.False(scene.inventoryPanel.activeSelf);
        scene.Do("button ToggleRecipeList");
        Assert.True(scene.recipePanel.activeSelf);

        // Clearing the text first shows that the key press wrote it again.
        scene.storageText.text = "";
        scene.Do("key I");
        Assert.Equal("0 / 100 Items", scene.storageText.text);
    }

    [Fact]
    public void SellingPaysForTheStockAndFreesStorage()
    {
        // $1000 after the silo, less the farm, plus one apple gives $720; each apple sells for
        // $20, so the last 18 bring 18 × 20 = 360, for $1100. Selling with none left changes
        // nothing.
        FarmScene scene = Play(Silo, AppleFarm, GrowAndHarvest, "button Sell1Apple");
        Assert.Equal(("$720", "19 / 100 Items"), (scene.cashText.text, scene.storageText.text));
        scene.Do("button SellItem apple 1");
        Assert.Equal(("$740", "18 / 100 Items"), (scene.cashText.text, scene.storageText.text));
        scene.Do("button SellItem apple all");
        Assert.Equal(("$1100", "0 / 100 Items"), (scene.cashText.text, scene.storageText.text));
        scene.Do("button Sell1Apple");
        Assert.Equal("$1100", scene.cashText.text);
    }

    [Fact]
    public void CraftingTurnsFiveCropsIntoADrink()
    {
        // Two apples sold leaves 18, enough for 18 / 5 = 3 ciders.
        FarmScene scene = Play(Silo, AppleFarm, GrowAndHarvest, "button Sell1Apple;button Sell1Apple;button ToggleInventory;button ToggleRecipeList");
        Assert.Contains("recipes: cider 3, wine 0", scene.Screen());
        // Three ciders use 15 apples and leave 3, so storage holds 3 + 3 = 6; crafting one more
        // with 3 apples does nothing.
        scene.Do("button CraftAllAppleCider");
        Assert.Contains("inventory: apple 3, cider 3, grape 0, wine 0", scene.Screen());
        Assert.Contains("recipes: cider 0, wine 0", scene.Screen());
        Assert.Equal("6 / 100 Items", scene.storageText.text);
        scene.Do("button Craft1AppleCider");
        Assert.Equal("6 / 100 Items", scene.storageText.text);
        scene.Do("button SellItem applecider all");
        // Three ciders raise the cash from $740 to $1340, that is $200 each.
        Assert.Equal(("$1340", "3 / 100 Items"), (scene.cashText.text, scene.storageText.text));
    }

    [Fact]
    public void WalkingMovesThreeUnitsASecondAndAWinsOverD()
    {
        // Holding A with D for 1 s moves x from 0 to -3, and holding W with S moves y from -4 to
        // -1; the asserts check three decimal places.
        Play("hold A D 1", "hold W S 1");
        Vector3 position = Find("Player")[0].transform.position;
        Assert.Equal(-3.0f, position.x, 3);
        Assert.Equal(-1.0f, position.y, 3);
    }
}
