// Replacement for the vehicle package's input script (not to be had here): only the tilt switch that src/ uses.
using UnityEngine;

namespace EVP
{
    public class VehicleStandardInput : MonoBehaviour
    {
        public static bool istilt;

        public void SetTilt()
        {
            istilt = true;
        }
    }
}
