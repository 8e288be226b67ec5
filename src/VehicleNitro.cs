using UnityEngine;

/// <summary>
/// Nitro on the bus: while the nitro button is held, the bus is pushed forward every frame.
/// </summary>
public class VehicleNitro : MonoBehaviour
{
    public float nitroForce = 20f;
    bool isNitroOn;

    public void NitroButtonClickedDown1()
    {
        isNitroOn = true;
    }

    public void NitroButtonClickedUp1()
    {
        isNitroOn = false;
    }

    void Update()
    {
        if (isNitroOn)
        {
            GetComponent<Rigidbody>().AddForce(transform.forward * nitroForce, ForceMode.Acceleration);
        }
    }
}
