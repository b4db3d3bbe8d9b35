/*
 * Reads an XML table of award records from the platform's streaming assets and fills one of four
 * static dictionaries in StaticData, chosen by a type code. GetInstance lazily creates one
 * GameObject carrying this component. XMLoadForReader starts a coroutine on it. The coroutine
 * loads the file with WWW, parses every RECORD and stores one AwardData per record, keyed by its
 * Top value.
 */
using UnityEngine;
using System.Collections;
using System.Xml;

public class LoadXmlMgr : MonoBehaviour
{
    private static LoadXmlMgr mInstance;
    /// <summary>
    /// Shared by every load. Each coroutine sets it and builds its WWW before its first yield, so
    /// overlapping loads still request their own files.
    /// </summary>
    static string path = string.Empty;

    public static LoadXmlMgr GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = (new GameObject("LoadXmlMgr")).AddComponent<LoadXmlMgr>();
        }
        return mInstance;
    }

    public void XMLoadForReader(string _path, int _type)
    {
      // Returns at once; the dictionaries fill in later frames, once the file arrives.
      StartCoroutine(_XMLoadForReader(_path,_type));
    }

    private IEnumerator _XMLoadForReader(string fileName,int type)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // On Android, streaming assets sit inside the APK, hence the jar:file scheme and the
            // '!/assets/' part.
            path = "jar:file://" + Application.dataPath + "!/assets/" + fileName + ".xml";
        }
        else 
        {
            path = "file:///" + Application.streamingAssetsPath + "/" + fileName + ".xml";
        }
        using (WWW w = new WWW(path))
        {

            yield return w;
            // On a load error nothing is parsed, no dictionary changes and nothing is reported.
            if (string.IsNullOrEmpty(w.error))
            {
                while (!w.isDone)
                {
                    yield return null;
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(w.text);

                XmlNodeList nodeList = xmlDoc.SelectNodes("//RECORD");
         
                foreach (XmlNode node in nodeList)
                {
                    // If a RECORD has no msg, or msg lacks any of the five attributes, the
                    // coroutine throws and stops; records stored before it stay.
                    XmlNode msgNode = node.SelectSingleNode("descendant::msg");
                    AwardData _data = new AwardData();
                   
                    _data.top = int.Parse(msgNode.Attributes["Top"].Value);
                    _data.name = msgNode.Attributes["Name"].Value;
                    // The invariant culture makes "0.5" parse as 0.5 even where the device locale
                    // uses a decimal comma.
                    _data.max = float.Parse(msgNode.Attributes["Max"].Value, System.Globalization.CultureInfo.InvariantCulture);
                    _data.min = float.Parse(msgNode.Attributes["Min"].Value, System.Globalization.CultureInfo.InvariantCulture);
                    _data.mask = float.Parse(msgNode.Attributes["Mask"].Value, System.Globalization.CultureInfo.InvariantCulture);
                 
                    // Types 1 to 4 pick mNeedleDic through mNeedleDic3. A repeated Top overwrites
                    // the earlier record, and any other type parses the records but stores none.
                    switch (type)
                    {
                        case 1:
                            if (StaticData.mNeedleDic.ContainsKey(_data.top))
                            {
                                StaticData.mNeedleDic[_data.top] = _data;
                            }
                            else
                            {
                                StaticData.mNeedleDic.Add(_data.top, _data);
                            }
                            break;
                        case 2:
                            if (StaticData.mNeedleDic1.ContainsKey(_data.top))
                            {
                                StaticData.mNeedleDic1[_data.top] = _data;
                            }
                            else
                            {
                                StaticData.mNeedleDic1.Add(_data.top, _data);
                            }
                            break;

                        case 3:
                            if (StaticData.mNeedleDic2.ContainsKey(_data.top))
                            {
                                StaticData.mNeedleDic2[_data.top] = _data;
                            }
                            else
                            {
                                StaticData.mNeedleDic2.Add(_data.top, _data);
                            }
                            break;

                        case 4:
                            if (StaticData.mNeedleDic3.ContainsKey(_data.top))
                            {
                                StaticData.mNeedleDic3[_data.top] = _data;
                            }
                            else
                            {
                                StaticData.mNeedleDic3.Add(_data.top, _data);
                            }
                            break;

                        default:

                            break;
                    }
                
                }
            }
        }

    }
}
