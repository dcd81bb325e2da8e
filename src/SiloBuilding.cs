/*
 * A placed silo pays its 700 cost on Start and adds storage through inventoryManagement, or
 * destroys itself if cash is short. Clicking it toggles the inventory canvas.
 */
using UnityEngine;

public class SiloBuilding : MonoBehaviour {


    private int mCost = 700;

	// Use this for initialization
	void Start ()
    {

        if (mCost > GameManager.Singleton().GetCurrentCash())
        {
            Destroy(this.gameObject);
        }
        else
        {
            GameManager.Singleton().ChangeCash(-mCost);
            inventoryManagement.Singleton().CreateNewSilo();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    public void OnMouseDown()
    {
        GameManager.Singleton().ToggleInventory();
    }
}
