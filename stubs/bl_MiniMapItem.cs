// Stand-in for the minimap asset's bl_MiniMapItem: the object's icon on the minimap (nothing is
// drawn); DestroyItem takes the icon off the map.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate) { Destroy(this); }
}
