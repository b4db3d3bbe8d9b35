/*
 * Holds one player's coin and magic-coin counts, level and experience values.
 */
using UnityEngine;

public class PlayerAttribute {
	public int coins = 0;
	public int magicCoins = 0;
	public short level = 0;
	public int currentExperience = 0;
	public int previousExperience = 0;
	public int maxExperience = 0;

}
