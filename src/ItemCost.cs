/*
 * Serializable array of integer costs, ten entries by default.
 */
using UnityEngine;

[System.Serializable]
public class ItemCost {
	public int[] cost = new int[10];
}
