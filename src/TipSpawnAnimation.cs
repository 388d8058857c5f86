/*
 * Spawns a tip view and returns the float its Spawn call reports.
 */
using VELREVEL.Animation;
using UnityEngine;

public class TipSpawnAnimation : BaseAnimation<TipView>
{
    protected override float Execute(TipView target)
    {
        return target.Spawn();
    }
}
