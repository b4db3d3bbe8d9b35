/*
 * Five short counters, each starting at zero; StaticData keeps one shared instance in myCakes.
 */
using UnityEngine;

public class PlayerCakes  {
	
	public short cakes1 = 0;
	public short cakes2 = 0;
	public short cakes3 = 0;
	public short cakes4 = 0;
	public short cakes5 = 0;
}
