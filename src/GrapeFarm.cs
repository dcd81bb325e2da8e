using UnityEngine;

public class GrapeFarm : FarmObject {

    /// <summary>
    /// Grape farm: health 100, grows in 5 seconds, costs 500.
    /// </summary>
    private GrapeFarm() : base(hoverItemController.farmTypes.GRAPE_FARM, 100, 5.0f, 500)
    {
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }
}
