using UnityEngine;

/// <summary>
/// Store panel (CanvasPrefabs/CanvasIAP), laid over whatever screen opened it. IsOpen is set for as
/// long as the panel exists, and the screens below skip their input meanwhile. In-app billing is
/// not part of this build, so the panel sells nothing: it can only be closed.
/// </summary>
public class IAPManager : MonoBehaviour
{
    // Store open???
    public static bool IsOpen;

    private void Awake()
    {
        // Store is up
        IsOpen = true;
    }

    // Button close
    public void ButtonClose()
    {
        // Remove the panel
        Destroy(gameObject);
    }

    // Also when a scene load takes the panel away
    private void OnDestroy()
    {
        // Input goes back to the screen below
        IsOpen = false;
    }
}
