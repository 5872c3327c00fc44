using UnityEngine;

/// <summary>
/// Logs the commercial scene's events; there is no analytics service in this code.
/// </summary>
public class AnalyticsCommercial : MonoBehaviour {

    public void logMessage(string message)
    {
        Debug.Log("analytics: " + message);
    }
}
