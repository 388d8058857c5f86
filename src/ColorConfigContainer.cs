/*
 * Editor-created asset holding a list of color configurations and one separate special
 * configuration.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "ColorConfigContainer", menuName = "Badly Interrogated/ColorConfigContainer")]
public class ColorConfigContainer : ScriptableObject {
    public List<ColorConfig> colorConfigs;
    public ColorConfig specialColorConfig;
}
