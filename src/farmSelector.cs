using UnityEngine;

public class farmSelector : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        // Any earlier preview is removed first, so only one follows the mouse.
        hoverItemController.Singleton().DestroyCurrentItem();
        GameObject temp;
        // Each selector spawns the preview prefab that matches its own farmType.
        switch (farmType)
        {
            case hoverItemController.farmTypes.APPLE_FARM:
                temp = (GameObject)Instantiate(appleFarmHover);
                hoverItemController.Singleton().SetHoverItem(temp);
                break;
            case hoverItemController.farmTypes.GRAPE_FARM:
                temp = (GameObject)Instantiate(grapeFarmHover);
                hoverItemController.Singleton().SetHoverItem(temp);
                break;
            case hoverItemController.farmTypes.SILO_BUILDING:
                temp = (GameObject)Instantiate(siloBuildingHover);
                hoverItemController.Singleton().SetHoverItem(temp);
                break;
        }
        // This type decides which real building PlaceItem spawns; a type without a case here
        // leaves no preview.
        hoverItemController.Singleton().SetHoverItemType(farmType);
    }

    public GameObject appleFarmHover;
    public GameObject grapeFarmHover;
    public GameObject siloBuildingHover;

    public hoverItemController.farmTypes farmType;
}
