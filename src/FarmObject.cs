/*
 * Shared base for crop farms. Subclasses pass type, health, growth time and cost to the
 * constructor, and each farm is charged through GameManager when it starts. While growing, Update
 * counts down and reveals progress icons one at a time. A click routes to Harvest, which hands
 * mMaxBatch items to inventoryManagement and then destroys the farm. The grown flag, the remaining
 * time and the icon index live only on this instance.
 */
using UnityEngine;

/// <summary>
/// Base for crop farms. It is charged on Start, grows for mGrowthTime seconds, then yields
/// mMaxBatch items when clicked and storage allows.
/// </summary>
public class FarmObject : MonoBehaviour {

    protected hoverItemController.farmTypes FarmType;
    //temporary health
    protected int mHealth;
    protected int mMaxBatch;
    protected float mGrowthTime;
    protected int mCost;

    private bool isGrown;

    public GameObject basket;
    public GameObject[] farmIcons;
    /// <summary>
    /// The index starts at -1 because it is incremented before use, so the first tick shows
    /// farmIcons[0].
    /// </summary>
    private int currentIcon = -1;

    private float showNextIconTimer;
    private float showNextIconTimerStartValue;

    public FarmObject()
    {
    }

    public FarmObject(hoverItemController.farmTypes type, int health, float growthTime, int cost)
    {
        FarmType = type;
        mHealth = health;
        mGrowthTime = growthTime;
        // The batch is 20 for every subclass, whatever arguments the constructor gets.
        mMaxBatch = 20;
        mCost = cost;

        // The growth is split into tenths; with 10 s of growth, a new icon appears about every 1
        // s.
        showNextIconTimerStartValue = mGrowthTime / 10.0f;
        showNextIconTimer = showNextIconTimerStartValue;
    }

    // Use this for initialization
    protected virtual void Start ()
    {
        // Cash is checked and spent once, on Start, so a farm placed without enough cash removes
        // itself before growing.
        if (mCost > GameManager.Singleton().GetCurrentCash())
        {
            Destroy(this.gameObject);
        }
        else
        {
            GameManager.Singleton().ChangeCash(-mCost);
        }

    }
	
	// Update is called once per frame
	protected virtual void Update ()
    {
        if (!isGrown)
        {
            // mGrowthTime also serves as the time left to grow and counts down to zero.
            mGrowthTime -= Time.deltaTime;
            if (mGrowthTime <= 0.0f)
            {
                isGrown = true;
                // The basket appears only when growth has finished.
                basket.SetActive(true);
            }

            showNextIconTimer -= Time.deltaTime;
            if (showNextIconTimer < 0.0f)
            {
                showNextIconTimer = showNextIconTimerStartValue;
                currentIcon++;
                farmIcons[currentIcon].SetActive(true);
            }
        }
    }

    public void Harvest()
    {
        // The whole batch must fit. With 20 per batch and 90 of 100 slots used, a click does
        // nothing and the farm stays.
        if (isGrown && inventoryManagement.Singleton().GetAvailableInventorySpace() >= mMaxBatch)
        {

            GiveItems();
            Destroy(this.gameObject);
        }
    }
   

    void GiveItems()
    {
        // Only the apple and grape types add items here; Harvest destroys the farm after this call
        // either way.
        switch (FarmType)
        {
            case hoverItemController.farmTypes.APPLE_FARM:
                inventoryManagement.Singleton().placeFarmItemInInventory(hoverItemController.farmTypes.APPLE_FARM, mMaxBatch);
                break;
            case hoverItemController.farmTypes.GRAPE_FARM:
                inventoryManagement.Singleton().placeFarmItemInInventory(hoverItemController.farmTypes.GRAPE_FARM, mMaxBatch);
                break;
        }
    }

    void OnMouseDown()
    {
        Harvest();  
    }
}
