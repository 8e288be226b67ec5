// Stand-in for the store's billing service. It answers every purchase unpaid; only a test's own call sets paid.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("tests")]

namespace Billing
{
    public static class Store
    {
        internal static bool paid;

        public static void Purchase(string productId, Action<bool> done)
        {
            Debug.Log("Store: " + productId + (paid ? " paid" : " not paid"));
            done(paid);
        }
    }
}
