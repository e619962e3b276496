using UnityEngine;

public static class CanvasExtensions
{
    /// <summary>
    /// A world point as a position on the canvas, measured from its centre.
    /// </summary>
    public static Vector3 WorldToCanvas(this Canvas canvas, Vector3 worldPosition, Camera camera)
    {
        return CurrencySpawner.PositionOnCanvas(camera, canvas.transform as RectTransform, worldPosition);
    }
}
