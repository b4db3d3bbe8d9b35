/*
 * Takes the first award pack of the given type out of StaticData.myAwardPackList and returns it,
 * or null when none matches, so each call uses up one pack.
 */
using UnityEngine;

public static class MyMessageType {
	public static AwardPack getJiangLiType(short type) 
	{
		AwardPack p = new AwardPack ();
		int count = StaticData.myAwardPackList.Count;
		if (count <= 0) {
			return null;
		} 
		for (int i = 0; i < count; i++) {
			if(StaticData.myAwardPackList[i].awardType == type)
			{
				p = StaticData.myAwardPackList[i];
				StaticData.myAwardPackList.RemoveAt(i);
				return p;
			}		
		}
		return null;
				
	}
			
	
		
}
