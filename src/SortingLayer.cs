using UnityEngine;

// Example script that sets the object's sortingLayer properties
[RequireComponent(typeof(ParticleSystem))]
public class SortingLayer : MonoBehaviour
{
    public string layerName;
    public int orderInLayer;

    /// <summary>
    /// Applied once at Start; later changes to the fields are not reapplied.
    /// </summary>
    void Start()
    {
        renderer.sortingLayerName = layerName;
        renderer.sortingOrder = orderInLayer;
    }
}
