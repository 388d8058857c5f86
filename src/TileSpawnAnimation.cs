/*
 * Spawns a tile view and returns the float its Spawn call reports.
 */
using VELREVEL.Animation;
using UnityEngine;

public class TileSpawnAnimation : BaseAnimation<TileView>
{
    protected override float Execute(TileView target)
    {
        return target.Spawn();
    }
}
