/*
 * A clickable selector that starts a placement. On click, it asks hoverItemController to destroy
 * any current ghost. It then instantiates the ghost prefab that matches its farmType and hands it
 * over as the hover item. Last, it records the type, which PlaceItem later uses to pick what to
 * build.
 */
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
        hoverItemController.Singleton().DestroyCurrentItem();
        switch (farmType)
        {
            case hoverItemController.farmTypes.APPLE_FARM:
                hoverItemController.Singleton().SetHoverItem(Instantiate(appleFarmHover));
                break;
            case hoverItemController.farmTypes.GRAPE_FARM:
                hoverItemController.Singleton().SetHoverItem(Instantiate(grapeFarmHover));
                break;
            case hoverItemController.farmTypes.SILO_BUILDING:
                hoverItemController.Singleton().SetHoverItem(Instantiate(siloBuildingHover));
                break;
        }
        hoverItemController.Singleton().SetHoverItemType(farmType);
    }

    public GameObject appleFarmHover;
    public GameObject grapeFarmHover;
    public GameObject siloBuildingHover;

    public hoverItemController.farmTypes farmType;
}
