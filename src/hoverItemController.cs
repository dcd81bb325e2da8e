/*
 * Manages the single in-progress placement. farmSelector supplies a ghost object and its type, and
 * Update moves that ghost to the mouse's world position each frame. PlaceItem is called from the
 * ghost's click. It instantiates the matching apple, grape or silo prefab at the ghost's position,
 * then clears the ghost and its type. canPlace starts true and gates placement, and SetCanPlace
 * can change it. Other scripts reach this object through the static Singleton lookup.
 */
using UnityEngine;

public class hoverItemController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        canPlace = true;
    }

    public void SetHoverItem(GameObject newHoverItem)
    {
        currentHoverItem = newHoverItem;
    }

    public void SetCanPlace(bool newCanPlace)
    {
        canPlace = newCanPlace;
    }

    public void SetHoverItemType(farmTypes type)
    {
        currentHoverItemType = type;
    }

    public farmTypes GetHoverFarmType()
    {
        return currentHoverItemType;
    }
    static hoverItemController hi;

    public static hoverItemController Singleton()
    {
        if (!hi)
        {
            hi = FindObjectOfType<hoverItemController>();
        }

        return hi;
    }

    // Update is called once per frame
    void Update()
    {
        // Update does nothing until a ghost has been set.
        if (currentHoverItem == null)
        {
            return;
        }
        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // z is fixed at -1 so the ghost does not take the camera's depth from ScreenToWorldPoint.
        mouse.z = -1.0f;
        currentHoverItem.gameObject.GetComponent<SpriteRenderer>().transform.position = mouse;
    }

    public enum farmTypes
    {
        APPLE_FARM,
        PEAR_FARM,
        GRAPE_FARM,
        SILO_BUILDING,
        NO_TYPE
    };

    public void DestroyCurrentItem()
    {
        Destroy(currentHoverItem);
        // With NO_TYPE set, a later PlaceItem builds nothing until a new type is chosen.
        currentHoverItemType = farmTypes.NO_TYPE;
    }

    public void PlaceItem()
    {
        if (!canPlace)
        {
            return;
        }

        switch (currentHoverItemType)
        {
            case farmTypes.APPLE_FARM:
                Instantiate(AppleFarm, currentHoverItem.transform.position, Quaternion.identity);
                break;
            case farmTypes.GRAPE_FARM:
                Instantiate(GrapeFarm, currentHoverItem.transform.position, Quaternion.identity);
                break;
            case farmTypes.SILO_BUILDING:
                Instantiate(SiloBuilding, currentHoverItem.transform.position, Quaternion.identity);
                break;
        }
        // The ghost is removed after a placement attempt, whichever case matched.
        DestroyCurrentItem();
    }

    public GameObject AppleFarm;
    public GameObject PearFarm;
    public GameObject GrapeFarm;

    public GameObject SiloBuilding;

    private GameObject currentHoverItem;
    private farmTypes currentHoverItemType;
    private bool canPlace;

}
