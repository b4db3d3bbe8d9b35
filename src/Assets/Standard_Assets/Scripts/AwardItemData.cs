/*
 * Pairs a prize name with a callback that takes a string; both start null.
 */
using System;
using UnityEngine;

/// <summary>
/// 奖品对象
/// </summary>
public class AwardItemData 
{
    public string itemname;
    /// <summary>
    /// Check for null before invoking this, because fields default to null.
    /// </summary>
    public Action<string> giveMethod;
}
