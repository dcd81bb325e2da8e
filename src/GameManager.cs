using UnityEngine;

public class GameManager : MonoBehaviour
{
    void Start()
    {
        currentGameState = GameStates.IN_GAME;
        currentCash = 1700;

        UI.Singleton().RefreshUI();
    }

    public void Update()
    {
        switch (currentGameState)
        {
            case GameStates.MAIN_MENU:
                MainMenuState();
                break;
            case GameStates.IN_GAME:
                InGameState();
                break;
        }

        if (Input.GetKeyDown(KeyCode.I))
        {
            inventoryManagement.Singleton().UpdateInventoryUI();
        }
    }

    public enum GameStates
    {
        MAIN_MENU,
        IN_GAME,

        /// <summary>
        /// This entry counts the states that come before it; Update's switch has no case for it.
        /// </summary>
        SIZE_OF_GAME_STATES
    };

    public enum FarmState
    {
        HOVER,
        PLACED
    };

    GameStates currentGameState;

    public GameObject inventoryCavas;
    public GameObject recipeCavas;

    static GameManager gm;
    public static GameManager Singleton()
    {
        if (!gm)
        {
            gm = FindObjectOfType<GameManager>();
        }

        return gm;
    }

    public GameStates GetCurrentGameState()
    {
        return currentGameState;
    }

    void MainMenuState()
    {

    }

    void InGameState()
    {

    }


    int currentCash;

    public int GetCurrentCash()
    {
        return currentCash;
    }

    public void ChangeCash(int deltaCash)
    {
        currentCash += deltaCash;
        UI.Singleton().UpdateCashUI(currentCash);
    }

    public void ToggleInventory()
    {
        if (inventoryCavas.activeSelf)
        {
            inventoryCavas.SetActive(false);
        }
        else
        {
            inventoryCavas.SetActive(true);
        }
    }

    public void ToggleRecipeList()
    {
        if (recipeCavas.activeSelf)
        {
            recipeCavas.SetActive(false);
        }
        else
        {
            recipeCavas.SetActive(true);
        }
    }

}
