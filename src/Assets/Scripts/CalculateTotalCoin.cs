/*
 * Adds picked-up coin or magic-coin amounts to the running totals in StaticData and shows each new
 * total on the game UI. The GameObject overload reads the amount from the object's name, picks the
 * currency by tag, and applies the water or wind doubling streak. The other three overloads add a
 * given amount directly, using coins for type 0 and magic coins for type 1.
 */
using UnityEngine;
using System;

public class CalculateTotalCoin : MonoBehaviour
{  
    //累加金币或魔法币
    public static void addMagicOrCoin(GameObject go)
    {
        // The name must hold a number after its first underscore: "x_5" gives 5. A name with no
        // underscore throws IndexOutOfRangeException, and a non-numeric part throws
        // FormatException.
        short number = short.Parse(go.name.Split('_')[1]);//得到金币的数量

        if (go.CompareTag(ObjectName.CoinTag))//金币的类型
        {
            number = short.Parse(number + "");

            //水效果
            if(StaticData.isWater)
            {
                // The count rises before the check, so pickups 1 to 10 of a streak are doubled (5
                // becomes 10). The 11th pickup adds the plain amount, clears the flag, resets the
                // count and restores the normal background.
                StaticData.waterCount++;
                if (StaticData.waterCount <= 10)
                {
                    number = short.Parse(number * 2 + "");
                }
                else
                {
                    StaticData.isWater = false;
                    StaticData.waterCount = 0;
                    ExchangeAward.Instance.NormalBG();
                }
            }
            
            // Coins also scale by the current double type cast to int, so with a value of 2 a
            // doubled 10 adds 20. Magic coins skip this factor.
            StaticData.currentTotalCoins += number * (int)MonoBehaviourSingleton<GameLogic>.Instance.CurDoubleType;
            Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
        }
        else if (go.CompareTag(ObjectName.MagicCoinTag))//魔法币的类型
        {
            if (StaticData.isWind)
            {
                StaticData.windCount++;
                if (StaticData.windCount <= 10)
                {
                    number = short.Parse(number * 2 + "");
                }
                else
                {
                    StaticData.isWind = false;
                    StaticData.windCount = 0;
                    ExchangeAward.Instance.NormalBG();
                }
            }

            StaticData.currentTotalMagicCoin += number;
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
        }     
    }

    //累加金币或魔法币
    public static void addMagicOrCoin(short type, int number)
    {

        // Types other than 0 and 1 change nothing, and a negative number lowers the total.
        if(type == 0)//金币的类型
        {
            StaticData.currentTotalCoins += number;
            Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
        }
        else if (type == 1)//魔法币的类型
        {
            StaticData.currentTotalMagicCoin += number;
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
        }
    }

    //累加金币或魔法币
    public static void addMagicOrCoin(short type, short number)
    {
        if (type == 0)//金币的类型
        {
            StaticData.currentTotalCoins += number;
            Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
        }
        else if (type == 1)//魔法币的类型
        {
            StaticData.currentTotalMagicCoin += number;
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
        }
    }

    //累加金币或魔法币
    public static void returnMagicOrCoin(short type, short number)
    {
        if (type == 0)//金币的类型
        {
            StaticData.currentTotalCoins += number;
            Canvas_GameUI.Instance.showCoinNumber(StaticData.currentTotalCoins);
        }
        else if (type == 1)//魔法币的类型
        {
            StaticData.currentTotalMagicCoin += number;
            Canvas_GameUI.Instance.showMagicCoinNumber(StaticData.currentTotalMagicCoin);
        }
    }
}
