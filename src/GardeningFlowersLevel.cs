/*
 * Per-level gardening data: grow times and sprite lists for flowers and vegetables.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public struct GardeningFlowersLevel
{
    public int[] timesToGrowFlowers;
    public int[] timesToGrowVegetables;

    public List<Sprite> flowersToGrow;
    public List<Sprite> vegetablesToGrow;

    /// <summary>
    /// Copies the arrays and lists, so the clone can be changed without touching the original; a
    /// plain struct copy would share them. The Sprite references themselves stay shared, and every
    /// field must be non-null.
    /// </summary>
    public GardeningFlowersLevel Clone()
    {
        return new GardeningFlowersLevel()
        {
            timesToGrowFlowers = (int[])this.timesToGrowFlowers.Clone(),
            timesToGrowVegetables = (int[])this.timesToGrowVegetables.Clone(),
            flowersToGrow = new List<Sprite>(this.flowersToGrow),
            vegetablesToGrow = new List<Sprite>(this.vegetablesToGrow)
        };
    }
}
