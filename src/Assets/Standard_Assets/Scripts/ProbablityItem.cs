/*
 * Picks a random index with chances proportional to integer weights. The constructor turns the
 * weights into running totals; Sample draws from [0, total) and returns the first index whose
 * running total is greater than the draw.
 */
using System;
using UnityEngine;

/// <summary>
/// 项的概率
/// </summary>
public class ProbablityItem
{
    int[] _probsPivot; //探针

    //prob 概率可以是任意的数，其比值决定了项被获得的可能性
    public ProbablityItem(int[] prob)
    {
        _probsPivot = new int[prob.Length];

        //通过颗粒划分的方式，设置这些概率将选择的探针，以获得之间的范围，例如 [0，0.3），[0.3，0.7），[0.7，1）
        int startPos = 0;
        // For example, weights {3, 4, 3} give pivots {3, 7, 10}; in Sample a draw of 5 lands on
        // index 1. An index with weight 0 shares its running total with the entry before it, so it
        // is never returned, since the earlier index matches first.
        for (int i = 0; i < _probsPivot.Length; ++i)
        {
            startPos += prob[i];
            _probsPivot[i] = startPos;
        }
    }

    /// <summary>
    /// 取样
    /// </summary>
    /// <returns></returns>
    public virtual int Sample()
    {
        // Unity's int Random.Range excludes the upper bound, so the draw lies in [0, total). An
        // empty weight array throws here.
        int randomValue = UnityEngine.Random.Range(0, _probsPivot[_probsPivot.Length - 1]);//probility max number
        int ret = -1;
        for (int i = 0; i < _probsPivot.Length; ++i)
        {
            if (randomValue < _probsPivot[i])
            {
                ret = i;
                break;
            }
        }
        if (ret == -1)
        {
            ret = _probsPivot.Length - 1;
        }

        return ret;
    }
}
