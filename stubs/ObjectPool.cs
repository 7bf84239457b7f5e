// Stand-in for the object-pool asset's Recycle extension: gives a pooled object back to its pool,
// which keeps it inactive until it is used again.
using UnityEngine;

public static class ObjectPoolExtensions
{
    public static void Recycle<T>(this T obj) where T : Component { obj.gameObject.SetActive(false); }
}
