/*
 * Shows the player's cash as a label with a dollar sign, e.g. 1700 becomes "$1700". GameManager
 * pushes new totals through UpdateCashUI, and RefreshUI re-reads the current cash. Other scripts
 * reach this object through the static Singleton lookup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        UpdateCashUI(GameManager.Singleton().GetCurrentCash());
    }

    // Update is called once per frame
    void Update()
    {

    }

    public static UI ui;
    public static UI Singleton()
    {
        if (!ui)
        {
            ui = FindObjectOfType<UI>();
            return ui;
        }

        return ui;
    }

    public Text cashText;
    public Text feedText;
    public Text storageText;

    public void RefreshUI()
    {
        UpdateCashUI(GameManager.Singleton().GetCurrentCash());
    }

    public void UpdateCashUI(int cash)
    {
        cashText.text = "$" + cash.ToString();
    }

}
