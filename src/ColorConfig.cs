/*
 * Serializable group of foreground, background and tile colours plus a background sprite, with no
 * logic.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ColorConfig
{
	public Color foreground;
	public Color foregroundOn;
	public Color backgroundColor;
	public Sprite backgroundSprite;
	public List<Color> tileColors;
}
