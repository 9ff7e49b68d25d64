using UnityEngine;

partial class TestMode_Gameplay
{
    /// <summary>
    /// Draws the label of an open section beside its button rect: the current game speed and an
    /// "x" that closes the section. textBoxRect is the first row below the label, as wide as it.
    /// </summary>
    void DrawLable(ref bool boolParameter, Rect rect, out Rect textBoxRect)
    {
        Rect labelRect = new Rect(rect.x + rect.width + spaceWidth, rect.y, (buttonWidth - lableExpanWidth) / 2, buttonHeight);
        GUI.Label(labelRect, "Speed x" + Time.timeScale);

        Rect closeRect = new Rect(labelRect.x + labelRect.width * 1.5f + spaceWidth, rect.y, buttonHeight, buttonHeight);
        if (GUI.Button(closeRect, "x"))
        {
            boolParameter = false;
        }

        textBoxRect = new Rect(labelRect.x, labelRect.y + paddingLine, labelRect.width, labelRect.height);
    }
}
