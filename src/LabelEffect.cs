/*
 * Settings for a label effect. The padding constructor chains with zero distance, and the distance
 * constructor leaves padding at 0.
 */
using UnityEngine;

internal class LabelEffect
{
	public bool enabled;

	public Color color;

	public Vector2 distance;

	public int padding;

	internal LabelEffect(bool enabled, Color color, int padding)
		: this(enabled, color, Vector2.zero)
	{
		this.padding = padding;
	}

	internal LabelEffect(bool enabled, Color color, Vector2 distance)
	{
		this.enabled = enabled;
		this.color = color;
		this.distance = distance;
	}
}
