/*
 * Draws weighted random result codes for the slot and the turntable. Each draw rolls Random.Range
 * with integer bounds, whose maximum is excluded, and walks cumulative thresholds to a code.
 * NewSlot takes its weights from CommonConfig, while NewPan and pan_Probabiliyi use fixed tables.
 */
using UnityEngine;

public class GetProbability : MonoBehaviour
{
    private static GetProbability mInstance;
    public static GetProbability Instance { get {return mInstance;} }
    void Awake()
    {
        mInstance = this;
    }

    public int NewSlot()
    {
        int dropType = 0;
        // Rolls 0 to 100 inclusive. A roll of 61 to 100 is returned as it is, so callers can
        // receive those values as codes.
        dropType = Random.Range(0, 101);
        if (dropType <= 60)
        {
            int getCOI = Random.Range(0, 101);
            //获得道具
            if (getCOI <= CommonConfig.Props)
            {
                int getBigMac = Random.Range(0, 101);
                // Thresholds add up: if BigMac were 10 and Doughnut 20, rolls 0 to 10 give 1 and
                // rolls 11 to 30 give 2. Rolls past all four item weights give 5.
                if (getBigMac <= CommonConfig.BigMac)
                {
                    return 1;
                }
                else if (getBigMac > CommonConfig.BigMac && getBigMac <= CommonConfig.Doughnut + CommonConfig.BigMac)
                {
                    return 2;
                }
                else if (getBigMac > CommonConfig.BigMac + CommonConfig.Doughnut && getBigMac <= CommonConfig.BigMac + CommonConfig.Doughnut + CommonConfig.Waffle)
                {
                    return 3;
                }
                else if (getBigMac > CommonConfig.BigMac + CommonConfig.Doughnut + CommonConfig.Waffle && getBigMac <= CommonConfig.BigMac + CommonConfig.Doughnut + CommonConfig.Waffle + CommonConfig.FiletOFish)
                {
                    return 4;
                }
                else
                {
                    return 5;
                }
            }
            //获得金币
            else if (getCOI > CommonConfig.Props && getCOI <= CommonConfig.Props + CommonConfig.Coin)
            {
                int getSliverCoin = Random.Range(0, 101);
                if (getSliverCoin <= CommonConfig.Coin1)
                {
                    return 6;
                }
                else if (getSliverCoin > CommonConfig.Coin1 && getSliverCoin <= CommonConfig.Coin1 + CommonConfig.Coin2)
                {
                    return 7;
                }
                else
                {
                    // Any roll above Coin1 + Coin2 gives 11.
                    return 11;
                }
            }
            return 17;
        }
        return dropType;
    }

    public int levelAward_Probability() {
        return 0;
    }

    public int NewPan()
    {
        int dropType = 0;
        dropType = Random.Range(0, 101);
        if (dropType <= 101)
        {
            // Picks from 8 values, two per code, so 18, 19, 20 and 21 each come up with a 1 in 4
            // chance.
            int ran = Random.Range(0, 8);
            if(ran == 0){
                return 18;
            }else if(ran == 1){
                return 19;
            }else if(ran == 2){
                return 21;
            }else if(ran == 3){
                return 20;
            }else if(ran == 4){
                return 18;
            }else if(ran == 5){
                return 19;
            }else if(ran == 6){
                return 21;
            }else{
                return 20;
            }
        }
        return 0;
    }

#region 寓意金币概率区域
    public int pan_Probabiliyi(int type){
        // Rolls of 60 to 100, 41 of the 101 values, return 0. Only the other 60 go on to the table
        // for the type.
        if(Random.Range(0,101) >= 60){
            return 0;
        }
        if(type == 1){
            // Rolls 0 to 60. Code 1 covers 39 values, code 2 covers 10, code 3 covers 5, code 4
            // covers 4 and code 5 covers 3.
            int ran = Random.Range(0,61);
            if(ran <= 38){
                return 1;
            }else if(ran > 38 && ran <= 48){
                return 2;
            }else if(ran > 48 && ran <= 53){
                return 3;
            }else if(ran > 53 && ran <= 57){
                return 4;
            }else{
                return 5;
            }
        }else if(type == 2){
            // Rolls 0 to 40. Codes 6 to 11 cover 16, 8, 5, 5, 4 and 3 values.
            int ran = Random.Range(0,41);
            if(ran <= 15){
                return 6;
            }else if(ran > 15 && ran <= 23){
                return 7;
            }else if(ran > 23 && ran <= 28){
                return 8;
            }else if(ran > 28 && ran <= 33){
                return 9;
            }else if(ran > 33 && ran <= 37){
                return 10;
            }else{
                return 11;
            }
        }else if(type == 3){
            // Rolls 0 to 100. Codes 12 to 16 cover 21, 20, 25, 20 and 15 values.
            int ran = Random.Range(0,101);
            if(ran <= 20){
                return 12;
            }else if(ran > 20 && ran <= 40){
                return 13;
            }else if(ran >40 && ran <= 65){
                return 14;
            }else if(ran > 65 && ran <= 85){
                return 15;
            }else{
                return 16;
            }
        }else if(type == 4){
            // Rolls 0 to 100. Codes 17 to 24 cover 6, 5, 10, 15, 10, 30, 15 and 10 values.
            int ran = Random.Range(0,101);
            if(ran <= 5){
                return 17;
            }else if(ran > 5 && ran <= 10){
                return 18;
            }else if(ran > 10 && ran <= 20){
                return 19;
            }else if(ran >20 && ran <= 35){
                return 20;
            }else if(ran > 35 && ran <=45){
                return 21;
            }else if(ran > 45 && ran <=75){
                return 22;
            }else if(ran > 75 && ran <=90){
                return 23;
            }else{
                return 24;
            }
        }

        // Any type other than 1 to 4 gives 0.
        return 0;
    }
#endregion

}
