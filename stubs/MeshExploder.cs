// Stand-in for the mesh-explosion asset's MeshExploder: on "Explode" the asset breaks its object's
// mesh into pieces that fly apart and hides the whole mesh; here the mesh is only hidden.
using UnityEngine;

public class MeshExploder : MonoBehaviour
{
    public void Explode()
    {
        GetComponent<Renderer>().enabled = false;
    }
}
