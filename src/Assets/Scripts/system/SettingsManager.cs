/*
 * Loads game configuration tables from XML text assets under Resources into static dictionaries,
 * keyed by each record's ID, level or index. Each Load…Settings method fetches one TextAsset by
 * its path field and parses it with XmlDocument. It then treats every child of the root element as
 * one record, fills a new info object from that record's child elements by name, and passes it to
 * the matching AddItem overload. The read-only properties return those same dictionaries for other
 * code to query. A table is empty until its loader has run, and running a loader a second time on
 * the same file throws because its keys are already present.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

public class SettingsManager
{
    /// <summary>
    /// Paths are relative to a Resources folder and have no file extension, as Resources.Load
    /// expects. Each asset must import as a TextAsset, or the cast in its loader fails.
    /// </summary>
    static string itemSettingsName = "Settings/ItemInfo";
    static string questSettingsName = "Settings/QuestInfo";
    static string levelUpSettingsName = "Settings/LevelUpInfo";
    static string pushGiftSettingsName = "Settings/PushGiftInfo";
    static string collectionSettingsName = "Settings/CollectionInfo";
    static string collectionItemSettingsName = "Settings/CollectionItemInfo";
    static string turntableSettingsName = "Settings/TurntableInfo";
    static string achievementSettingsName = "Settings/AchievementInfo";
    /// <summary>
    /// Each table starts empty when the class is first used and only grows. No method of this class
    /// removes or clears entries, so loaded records stay for the whole session.
    /// </summary>
    static Dictionary<int, ItemInfo> mAllItemInfoDic = new Dictionary<int, ItemInfo>();
    static Dictionary<int, QuestInfo> mQuestInfoDic = new Dictionary<int, QuestInfo>();
    static Dictionary<int, LevelUpInfo> mLevelUpInfoDic = new Dictionary<int, LevelUpInfo>();
    static Dictionary<int, PushGiftInfo> mPushGiftInfoDic = new Dictionary<int, PushGiftInfo>();
    static Dictionary<int, CollectionInfo> mCollectionInfoDic = new Dictionary<int, CollectionInfo>();
    static Dictionary<int, CollectionItemInfo> mCollectionItemInfoDic = new Dictionary<int, CollectionItemInfo>();
    static Dictionary<int, TurntableInfo> mTurntableInfoDic = new Dictionary<int, TurntableInfo>();
    static Dictionary<int, AchievementInfo> mAchievementInfoDic = new Dictionary<int, AchievementInfo>();

    /// <summary>
    /// Returns the live dictionary, not a copy. A caller that adds or removes entries therefore
    /// changes what every other reader of this property sees.
    /// </summary>
    public static Dictionary<int, LevelUpInfo> LevelUpInfoDic
    {
        get
        {
            return mLevelUpInfoDic;
        }
    }

    public static Dictionary<int, CollectionItemInfo> CollectionItemInfoDic
    {
        get
        {
            return mCollectionItemInfoDic;
        }
    }

    public static Dictionary<int, CollectionInfo> CollectionInfoDic
    {
        get
        {
            return mCollectionInfoDic;
        }
    }

    public static Dictionary<int, QuestInfo> QuestInfoDic
    {
        get
        {
            return mQuestInfoDic;
        }
    }

    public static Dictionary<int, AchievementInfo> AchievementInfoDic
    {
        get
        {
            return mAchievementInfoDic;
        }
    }

    public static Dictionary<int, PushGiftInfo> PushGiftInfoDic
    {
        get
        {
            return mPushGiftInfoDic;
        }
    }

    public static Dictionary<int, TurntableInfo> TurntableInfoDic
    {
        get
        {
            return mTurntableInfoDic;
        }
    }

    /// <summary>
    /// Builds ItemInfo records keyed by ItemId. A record without an ItemId element goes under key
    /// 0. Two records with the same ItemId make Dictionary.Add throw partway through, and the
    /// records stored before that point stay in the table.
    /// </summary>
    public static void LoadItemSettings()
    {
        // Resources.Load returns null when no asset exists at the path, and the .text access below
        // then throws NullReferenceException.
        TextAsset textAsset = (TextAsset)Resources.Load(itemSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        // With XmlResolver set to null, the parser does not fetch external DTDs or entities the
        // text refers to, so only the asset's own content is read.
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));
        
        System.Xml.XmlNode root = doc.DocumentElement;

        // Every child node of the root counts as one record, whatever its element name. Because
        // XmlDocument does not preserve whitespace by default, indentation between records does
        // not appear as extra nodes.
        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            ItemInfo info = new ItemInfo();

            // Each child element is compared with every known name in turn. Unknown names are
            // skipped, and a missing element leaves its field at the default of 0 or null. A
            // repeated element overwrites the value read earlier.
            while (child != null)
            {
                if (child.Name.CompareTo("ItemId") == 0)
                {
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text, and
                    // OverflowException past the int range.
                    info.itemID = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("ItemName") == 0)
                {
                    info.itemName = child.InnerText;
                }

                if (child.Name.CompareTo("Rate") == 0)
                {
                    // InvariantCulture makes "0.25" parse as 0.25 on any device locale. A culture
                    // that uses a comma as its decimal separator would otherwise misread it.
                    info.rate = Convert.ToSingle(child.InnerText, CultureInfo.InvariantCulture);
                }
                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds LevelUpInfo records keyed by Level, so each level may appear only once. A record with
    /// no Level element is stored under key 0.
    /// </summary>
    public static void LoadLevelUpSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(levelUpSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            LevelUpInfo info = new LevelUpInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("Level") == 0)
                {
                    info.level = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("Exp") == 0)
                {
                    info.exp = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("RewardType") == 0)
                {
                    // The int is cast to the enum without a range check, so a number with no named
                    // AwardType member is stored as it is.
                    info.rewardType = (ExchangeAward.AwardType)Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("RewardCount") == 0)
                {
                    info.rewardCount = Convert.ToInt32(child.InnerText);
                }

                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds CollectionInfo records keyed by CollectionID. Besides the scalar fields, each record
    /// reads seven comma-separated integer lists: the collection item IDs and six count lists.
    /// </summary>
    public static void LoadCollectionSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(collectionSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            CollectionInfo info = new CollectionInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("CollectionID") == 0)
                {
                    info.collectionID = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("CollectionName") == 0)
                {
                    info.collectionName = child.InnerText;
                }
                if (child.Name.CompareTo("CollectionItemIDList") == 0)
                {
                    // For example, the text "101,102,103" splits into three strings and becomes
                    // the list [101, 102, 103]. Empty text splits into one empty string, which
                    // Convert.ToInt32 rejects with FormatException.
                    string[] temp = child.InnerText.Split(',');

                    // A new list is made each time the element appears, so a repeated element
                    // replaces the list rather than extending it. If the element is absent, the
                    // field stays null.
                    info.collectionItemIDList = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.collectionItemIDList.Add(Convert.ToInt32(temp[i]));
                    }
                }
                // The six count lists are parsed the same way as the ID list. Nothing here checks
                // that a count list has as many entries as collectionItemIDList.
                if (child.Name.CompareTo("ItemCountList1") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList1 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList1.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("ItemCountList2") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList2 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList2.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("ItemCountList3") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList3 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList3.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("ItemCountList4") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList4 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList4.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("ItemCountList5") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList5 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList5.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("ItemCountList6") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.itemCountList6 = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.itemCountList6.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("StarLevel") == 0)
                {
                    info.starLevel = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("BuffType") == 0)
                {
                    // The int is cast like the level-up reward type, without checking that it is a
                    // defined CollectionBuffType value.
                    info.buffType = (CollectionBuffType)Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("BuffDescription") == 0)
                {
                    info.buffDescription = child.InnerText;
                }

                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds QuestInfo records keyed by QuestID. QuestObjective and ObjectiveNumber are comma
    /// lists parsed like the collection lists, while AwardType stays a plain int rather than an
    /// enum.
    /// </summary>
    public static void LoadQuestSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(questSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            QuestInfo info = new QuestInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("QuestID") == 0)
                {
                    info.questID = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("QuestName") == 0)
                {
                    info.questName = child.InnerText;
                }
                if (child.Name.CompareTo("QuestType") == 0)
                {
                    info.questType = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("QuestObjective") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.questObjective = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.questObjective.Add(Convert.ToInt32(temp[i]));
                    }
                }
                // ObjectiveNumber is parsed separately from QuestObjective, and the lengths of the
                // two lists are not compared.
                if (child.Name.CompareTo("ObjectiveNumber") == 0)
                {
                    string[] temp = child.InnerText.Split(',');

                    info.objectiveNumber = new List<int>();
                    for (int i = 0; i < temp.Length; i++)
                    {
                        info.objectiveNumber.Add(Convert.ToInt32(temp[i]));
                    }
                }
                if (child.Name.CompareTo("AwardType") == 0)
                {
                    info.awardType = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("QuestAwardID") == 0)
                {
                    info.questAwardID = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("QuestAwardNumber") == 0)
                {
                    info.questAwardNumber = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("PrepositionQuest") == 0)
                {
                    info.prepositionQuest = Convert.ToInt32(child.InnerText);
                }
                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds AchievementInfo records keyed by AchievementID. Unlike in quests, ObjectiveNumber
    /// here is a single int, and AchievementObjective is kept as raw text without any splitting.
    /// </summary>
    public static void LoadAchievementSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(achievementSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            AchievementInfo info = new AchievementInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("AchievementID") == 0)
                {
                    info.achievementID = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("AchievementName") == 0)
                {
                    info.achievementName = child.InnerText;
                }
                if (child.Name.CompareTo("AchievementType") == 0)
                {
                    info.achievementType = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("AchievementObjective") == 0)
                {
                    info.achievementObjective = child.InnerText;
                }
                if (child.Name.CompareTo("ObjectiveNumber") == 0)
                {
                    info.objectiveNumber = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("AwardType") == 0)
                {
                    info.awardType = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("AchievementAwardID") == 0)
                {
                    info.achievementAwardID = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("AchievementAwardNumber") == 0)
                {
                    info.achievementAwardNumber = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("PrepositionAchievement") == 0)
                {
                    info.prepositionAchievement = Convert.ToInt32(child.InnerText);
                }
                if (child.Name.CompareTo("LevelLimits") == 0)
                {
                    info.levelLimits = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("ProjectName") == 0)
                {
                    info.projectName = child.InnerText;
                }

                if (child.Name.CompareTo("AchievementDescribe") == 0)
                {
                    info.achievementDescribe = child.InnerText;
                }

                if (child.Name.CompareTo("OpenButtonImage") == 0)
                {
                    info.openButtonImage = child.InnerText;
                }

                // The element is named Key, but its text goes into keyName.
                if (child.Name.CompareTo("Key") == 0)
                {
                    info.keyName = child.InnerText;
                }

                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds PushGiftInfo records keyed by Id. A record can define up to ten gifts through the
    /// numbered elements GiftId_n, Number_n and GiftTypen, with n from 1 to 10. Any numbering
    /// outside that set is ignored.
    /// </summary>
    public static void LoadPushGiftSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(pushGiftSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            PushGiftInfo info = new PushGiftInfo();

            // All ten gift objects are made before reading, so a slot can be filled in whatever
            // order its three elements appear in the record.
            info.giftList = new List<pushGiftItemInfo>();
            pushGiftItemInfo gift1 = new pushGiftItemInfo();
            pushGiftItemInfo gift2 = new pushGiftItemInfo();
            pushGiftItemInfo gift3 = new pushGiftItemInfo();
            pushGiftItemInfo gift4 = new pushGiftItemInfo();
            pushGiftItemInfo gift5 = new pushGiftItemInfo();
            pushGiftItemInfo gift6 = new pushGiftItemInfo();
            pushGiftItemInfo gift7 = new pushGiftItemInfo();
            pushGiftItemInfo gift8 = new pushGiftItemInfo();
            pushGiftItemInfo gift9 = new pushGiftItemInfo();
            pushGiftItemInfo gift10 = new pushGiftItemInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("Id") == 0)
                {
                    info.Id = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("Name") == 0)
                {
                    info.name = child.InnerText;
                }

                if (child.Name.CompareTo("OffDays") == 0)
                {
                    info.offDays = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_1") == 0)
                {
                    // The gift ID is stored as text and is not parsed into a number.
                    gift1.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_1") == 0)
                {
                    gift1.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType1") == 0)
                {
                    gift1.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_2") == 0)
                {
                    gift2.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_2") == 0)
                {
                    gift2.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType2") == 0)
                {
                    gift2.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_3") == 0)
                {
                    gift3.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_3") == 0)
                {
                    gift3.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType3") == 0)
                {
                    gift3.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_4") == 0)
                {
                    gift4.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_4") == 0)
                {
                    gift4.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType4") == 0)
                {
                    gift4.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_5") == 0)
                {
                    gift5.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_5") == 0)
                {
                    gift5.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType5") == 0)
                {
                    gift5.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_6") == 0)
                {
                    gift6.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_6") == 0)
                {
                    gift6.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType6") == 0)
                {
                    gift6.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_7") == 0)
                {
                    gift7.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_7") == 0)
                {
                    gift7.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType7") == 0)
                {
                    gift7.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_8") == 0)
                {
                    gift8.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_8") == 0)
                {
                    gift8.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType8") == 0)
                {
                    gift8.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_9") == 0)
                {
                    gift9.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_9") == 0)
                {
                    gift9.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType9") == 0)
                {
                    gift9.itemType = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftId_10") == 0)
                {
                    gift10.itemId = child.InnerText;
                }

                if (child.Name.CompareTo("Number_10") == 0)
                {
                    gift10.itemNumber = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("GiftType10") == 0)
                {
                    gift10.itemType = Convert.ToInt32(child.InnerText);
                }

                child = child.NextSibling;
            }

            // Only slots with a nonzero Number join giftList, in slot order. For example,
            // Number_1=5, no Number_2 and Number_3=2 give a two-item list of slot 1 then slot 3. A
            // slot with a GiftId but no Number, or with Number 0, is dropped.
            if(gift1.itemNumber != 0)
                info.giftList.Add(gift1);
            if (gift2.itemNumber != 0)
                info.giftList.Add(gift2);
            if (gift3.itemNumber != 0)
                info.giftList.Add(gift3);
            if (gift4.itemNumber != 0)
                info.giftList.Add(gift4);
            if (gift5.itemNumber != 0)
                info.giftList.Add(gift5);
            if (gift6.itemNumber != 0)
                info.giftList.Add(gift6);
            if (gift7.itemNumber != 0)
                info.giftList.Add(gift7);
            if (gift8.itemNumber != 0)
                info.giftList.Add(gift8);
            if (gift9.itemNumber != 0)
                info.giftList.Add(gift9);
            if (gift10.itemNumber != 0)
                info.giftList.Add(gift10);
            AddItem(info);
        }
    }

    /// <summary>
    /// Builds CollectionItemInfo records keyed by CollectionItemID. Its Rate is parsed as an int
    /// with Convert.ToInt32, unlike the float Rate read for ItemInfo.
    /// </summary>
    public static void LoadCollectionItemSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(collectionItemSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            CollectionItemInfo info = new CollectionItemInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("CollectionItemID") == 0)
                {
                    info.itemID = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("CollectionItemName") == 0)
                {
                    info.itemName = child.InnerText;
                }

                if (child.Name.CompareTo("ImageName") == 0)
                {
                    info.imageName = child.InnerText;
                }

                if (child.Name.CompareTo("Rate") == 0)
                {
                    info.rate = Convert.ToInt32(child.InnerText);
                }

                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Builds TurntableInfo records keyed by Index. A record missing Index is stored under key 0.
    /// </summary>
    public static void LoadTurntableSettings()
    {
        TextAsset textAsset = (TextAsset)Resources.Load(turntableSettingsName, typeof(TextAsset));
        XmlDocument doc = new XmlDocument();
        doc.XmlResolver = null;
        doc.Load(new System.IO.StringReader(textAsset.text));

        System.Xml.XmlNode root = doc.DocumentElement;

        for (System.Xml.XmlNode node = root.FirstChild; node != null; node = node.NextSibling)
        {
            System.Xml.XmlNode child = node.FirstChild;
            TurntableInfo info = new TurntableInfo();

            while (child != null)
            {
                if (child.Name.CompareTo("Index") == 0)
                {
                    info.index = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("ItemID") == 0)
                {
                    info.itemID = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("ItemCount") == 0)
                {
                    info.itemCount = Convert.ToInt32(child.InnerText);
                }

                if (child.Name.CompareTo("Position") == 0)
                {
                    // Position must hold two comma-separated numbers, minimum first. For example,
                    // "0.5,1.2" gives minPos 0.5 and maxPos 1.2. Text with no comma makes temp[1]
                    // throw IndexOutOfRangeException. Extra parts after the second are ignored,
                    // and the order of the two values is not checked.
                    string[] temp = child.InnerText.Split(',');

                    info.minPos = Convert.ToSingle(temp[0], CultureInfo.InvariantCulture);
                    info.maxPos = Convert.ToSingle(temp[1], CultureInfo.InvariantCulture);
                }

                if (child.Name.CompareTo("Rate") == 0)
                {
                    info.rate = Convert.ToInt32(child.InnerText);
                }

                child = child.NextSibling;
            }

            AddItem(info);
        }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException when the key is already present, so every AddItem
    /// overload requires unique keys within its table.
    /// </summary>
    private static void AddItem(ItemInfo info)
    {
        mAllItemInfoDic.Add(info.itemID, info);
    }

    /// <summary>
    /// Level-up records are keyed by level number, not by a separate ID.
    /// </summary>
    private static void AddItem(LevelUpInfo info)
    {
        mLevelUpInfoDic.Add(info.level, info);
    }

    private static void AddItem(CollectionInfo info)
    {
        mCollectionInfoDic.Add(info.collectionID, info);
    }

    private static void AddItem(CollectionItemInfo info)
    {
        mCollectionItemInfoDic.Add(info.itemID, info);
    }

    private static void AddItem(QuestInfo info)
    {
        mQuestInfoDic.Add(info.questID, info);
    }

    private static void AddItem(PushGiftInfo info)
    {
        mPushGiftInfoDic.Add(info.Id, info);
    }

    private static void AddItem(TurntableInfo info)
    {
        // Turntable records are keyed by their index field.
        mTurntableInfoDic.Add(info.index, info);
    }

    private static void AddItem(AchievementInfo info)
    {
        mAchievementInfoDic.Add(info.achievementID, info);
    }
}

/// <summary>
/// 物品属性配置
/// </summary>
public class ItemInfo
{
    public int itemID;//物品ID
    public string itemName;//名称
    /// <summary>
    /// Parsed from the Rate element with InvariantCulture.
    /// </summary>
    public float rate;//随机掉落率
}

/// <summary>
/// 升级奖励属性配置
/// </summary>
public class LevelUpInfo
{
    public int level;//等级
    public int exp;//升级所需经验
    public ExchangeAward.AwardType rewardType;//奖品类型
    public int rewardCount;//奖品数量
}

/// <summary>
/// 图鉴属性配置
/// </summary>
public class CollectionInfo
{
    public int collectionID;
    public string collectionName;
    /// <summary>
    /// Filled from CollectionItemIDList. It is null when that element is missing from the record.
    /// </summary>
    public List<int> collectionItemIDList;
    public List<int> itemCountList1;
    public List<int> itemCountList2;
    public List<int> itemCountList3;
    public List<int> itemCountList4;
    public List<int> itemCountList5;
    public List<int> itemCountList6;
    public int starLevel;//等级
    public CollectionBuffType buffType;//buff类型
    public string buffDescription;//buff描述
}

/// <summary>
/// 图鉴物品属性配置
/// </summary>
public class CollectionItemInfo
{
    public int itemID;
    public string itemName;
    public string imageName;
    public int rate;
}

/// <summary>
/// 任务属性配置
/// </summary>
public class QuestInfo
{
    public int questID;//任务ID
    public string questName;//名称
    public int questType;//任务类型
    public List<int> questObjective;//任务目标
    public List<int> objectiveNumber;//任务目标数量
    public int awardType;//奖励类型
    public int questAwardID;//任务奖励
    public int questAwardNumber;//任务奖励数量
    public int prepositionQuest;//前置任务
}

/// <summary>
/// 成就属性配置
/// </summary>
public class AchievementInfo
{
    public int achievementID;
    public string achievementName;
    public int achievementType;
    public string achievementObjective;
    public int objectiveNumber;
    public int awardType;
    public int achievementAwardID;
    public int achievementAwardNumber;
    public int prepositionAchievement;
    public int levelLimits;
    public string projectName;//对应道具的项目名称
    public string achievementDescribe;//成就描述
    public string openButtonImage;//打开按钮里面的图片
    public string keyName;//唯一值
}
//推送礼包
public class PushGiftInfo
{
    public int Id;
    public string name;
    public int offDays;//第几天推送
    /// <summary>
    /// Holds only the gifts whose number was nonzero, in slot order from 1 to 10. After
    /// LoadPushGiftSettings it is never null, though it may be empty.
    /// </summary>
    public List<pushGiftItemInfo> giftList;
}

public class pushGiftItemInfo
{
    /// <summary>
    /// Raw GiftId text from the XML.
    /// </summary>
    public string itemId;//名称
    public int itemNumber;//数量
    public int itemType;//类型
}

/// <summary>
/// 转盘属性配置
/// </summary>
public class TurntableInfo
{
    public int index;//ID
    public int itemID;//物品ID
    public int itemCount;//物品数量
    public int rate;//随机掉落率
    /// <summary>
    /// minPos and maxPos both come from a single Position element split on a comma.
    /// </summary>
    public float minPos;//最小弧度
    public float maxPos;//最大弧度
}
