using UnityEngine;

public class BlTableCell {
    // The row object that the table user filled in; the cell is placed and moved through it.
    public RectTransform DataTransform { get; internal set; }
    public RectTransform RectTransform { get { return DataTransform; } }
}
