using UnityEngine;

public class AppleFarm : FarmObject {

    /// <summary>
    /// Apple farm: health 100, grows in 10 seconds, costs 300.
    /// </summary>
    private AppleFarm() : base(hoverItemController.farmTypes.APPLE_FARM, 100, 10.0f, 300)
    {
    }

	// Use this for initialization
	protected override void Start ()
    {
        base.Start();
	}
	
	// Update is called once per frame
	protected override void Update ()
    {
        base.Update();
	}
}
