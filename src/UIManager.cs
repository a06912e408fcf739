/*
 * Polls the screen shape every physics step and raises eventOrientation only when it flips between
 * landscape and portrait, recording the last reported state in
 * CurrentOrientationLandscapeOrPortrait.
 */
using UnityEngine;

public class UIManager : MonoSingleton<UIManager>
{
    public delegate void EventOrientation(ScreenOrientation orientation);
    public event EventOrientation eventOrientation;

    [Header ("Resolution")]
    public ScreenOrientation CurrentOrientationLandscapeOrPortrait;
    public Vector2 referenceResolution = new Vector2(1080, 1920);

    public void FixedUpdate()
    {
        CheckOrientation();
    }

    private void CheckOrientation()
    {
        // Without subscribers no check runs, so the recorded orientation is not updated either.
        if (eventOrientation == null)
        {
            return;
        }

        // Find Orientation
        ScreenOrientation orientation = Screen.width > Screen.height ? ScreenOrientation.LandscapeRight : ScreenOrientation.Portrait;

        // Portrait to Landscape
        if (CurrentOrientationLandscapeOrPortrait != ScreenOrientation.LandscapeRight && orientation == ScreenOrientation.LandscapeRight)
        {
            // Reached when the width now exceeds the height while portrait was recorded; equal
            // sides count as portrait.
            CurrentOrientationLandscapeOrPortrait = ScreenOrientation.LandscapeRight;
            eventOrientation(ScreenOrientation.LandscapeRight);
        }
        // Landscape to Portrait
        else if (CurrentOrientationLandscapeOrPortrait != ScreenOrientation.Portrait && orientation == ScreenOrientation.Portrait)
        {
            CurrentOrientationLandscapeOrPortrait = ScreenOrientation.Portrait;
            eventOrientation(ScreenOrientation.Portrait);
        }
    }

    public bool IsNotchScreen()
    {
        // True only for exactly 1125 by 2436 pixels in that order; the same size rotated gives
        // false.
        if (Screen.width == 1125 && Screen.height == 2436)
        {
            return true;
        }
        return false;
    }
}
