using UnityEngine;

public struct HSBColor(float hue, float saturation, float brightness)
{
	float hue = hue, saturation = saturation, brightness = brightness;

	// Each is 0 to 1; hue 0 is red, 1/3 green, 2/3 blue, 1 red again.
	public static Color ToColor(HSBColor c)
	{
		float Channel(float offset) =>
			c.brightness * (1 - c.saturation * (1 - System.Math.Clamp(System.Math.Abs((c.hue * 6 + offset) % 6 - 3) - 1, 0, 1)));
		return new Color(Channel(0), Channel(4), Channel(2), 1);
	}
}
