/*
 * Shows a count as a badge sprite, hidden at zero, with one sprite per count below ten and one
 * shared sprite otherwise.
 */
using UnityEngine;

public class UIBadge : MonoBehaviour
{
    private UISprite sprite;

    // Use this for initialization
    void Awake()
    {
        this.sprite = GetComponent<UISprite>();
    }

    public void Set(int count)
    {
        if (count == 0)
        {
            sprite.enabled = false;
            return;
        }

        sprite.enabled = true;
        if (count < 10)
        {
            // A count of 7 selects "badge-7"; negative counts also reach this branch.
            sprite.spriteName = string.Format("badge-{0}", count);
        }
        else
        {
            sprite.spriteName = "badge-n";
        }
    }
}
