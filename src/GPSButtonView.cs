/*
 * Button view that tracks an on/off flag and swaps its image to the matching sprite whenever the
 * flag is set, even to an unchanged value.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPSButtonView : ButtonView
{
    [SerializeField]
    Image image;

    [SerializeField]
    Sprite onSprite;
    [SerializeField]
    Sprite offSprite;

    bool mON;

    public bool on
    {
        set
        {
            mON = value;
            if(value)
            {
                image.sprite = onSprite;
            }
            else
            {
                image.sprite = offSprite;
            }
        }
        get
        {
            return mON;
        }
    }
}
