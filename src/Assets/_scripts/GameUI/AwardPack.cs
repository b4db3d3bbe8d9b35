/*
 * Plain data for one award: a kind, an item type and an item count, all short and starting at
 * zero.
 */
using UnityEngine;

public class AwardPack {
	public short awardType = 0;
	public short daoJuType = 0;
	public short daoJuCount = 0;
}
