/*
 * Saves and loads the placement of coin objects per scene as XML. SaveXml gathers every active
 * GameObject tagged as a coin or magic coin and writes its name, tag and local position, Euler
 * rotation and scale under a scene element named after the loaded level. It saves the document to
 * the path from getPath_file. LoadXml, started through _LoadXml as a coroutine, fetches a file
 * through WWW from the path built by getPath_www. It then picks the scene elements matching the
 * current level and appends one myGameObject per complete entry to StaticData._gameObjiectList.
 * Both path helpers also record the path they build in StaticData.path.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Record of one saved object; qua holds Euler angles in degrees as written by SaveXml, not a
/// quaternion.
/// </summary>
public class myGameObject
{
    public string name;
    public Vector3 pos;
    public Vector3 qua;
    public Vector3 scale;
}

public class XmlManager : MonoBehaviour
{

    private static XmlManager mInstance = null;

    public object[] ganeObjects;

    /// <summary>
    /// Creates a new GameObject carrying this component on the first call; later calls return that
    /// same instance.
    /// </summary>
    public static XmlManager GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new GameObject("XmlManager").AddComponent<XmlManager>();
        }
        return mInstance;
    }

    string getPath_www(string name)
    {

        // Android packs streaming assets inside the APK, so the URL uses the jar scheme into its
        // assets folder; other platforms use a file URL into the streaming assets folder.
        if (Application.platform == RuntimePlatform.Android)
        {
            name = "jar:file://" + Application.dataPath + "!/assets/" + name;
        }
        else
        {
            name = "file:///" + Application.streamingAssetsPath + "/" + name;
        }

        StaticData.path = name;

        return name;

    }

    string getPath_file(string name)
    {
        // Returns a plain file-system path for writing: the persistent data folder on Android, the
        // StreamingAssets folder under the data path elsewhere.
        if (Application.platform == RuntimePlatform.Android)
        {

            name = Application.persistentDataPath + "/" + name;

        }
        else
        {
            name = Application.dataPath + "/StreamingAssets/" + name;
        }

        StaticData.path = name;

        return name;
    }


    bool getCurrentObject(GameObject go)
    {
        if (go.CompareTag(ObjectName.CoinTag) || go.CompareTag(ObjectName.MagicCoinTag))
            return true;

        return false;
    }

    public void SaveXml(string name)
    {
        string slevelName = Application.loadedLevelName;

        XmlDocument doc = new XmlDocument();
        XmlDeclaration xmldecl = doc.CreateXmlDeclaration("1.0", null, "yes");
        doc.AppendChild(xmldecl);

        XmlElement root = doc.CreateElement("root");
        XmlElement scene = doc.CreateElement("scene");
        scene.SetAttribute("sceneName", slevelName);


        // Searches the loaded GameObjects; the loop keeps only active ones with a coin tag.
        ganeObjects = FindObjectsOfType(typeof(GameObject));

        for (int i = 0; i < ganeObjects.Length; i++)
        {

            GameObject _cur = (GameObject)ganeObjects[i];

            if (_cur.activeSelf && getCurrentObject(_cur))
            {
                if (_cur != null)
                {
                    XmlElement gameObject = doc.CreateElement("gameObject");
                    gameObject.SetAttribute("objectName", _cur.name);
                    // The tag is stored as objectAsset, and LoadXml does not read it back.
                    gameObject.SetAttribute("objectAsset", _cur.tag);

                    XmlElement tranforms = doc.CreateElement("tranform");
                    XmlElement position = doc.CreateElement("position");
                    // Invariant culture keeps '.' as the decimal separator whatever the device
                    // locale, matching the float.Parse calls in LoadXml.
                    position.SetAttribute("x", _cur.transform.localPosition.x.ToString(CultureInfo.InvariantCulture));
                    position.SetAttribute("y", _cur.transform.localPosition.y.ToString(CultureInfo.InvariantCulture));
                    position.SetAttribute("z", _cur.transform.localPosition.z.ToString(CultureInfo.InvariantCulture));

                    XmlElement rotation = doc.CreateElement("rotation");
                    // Rotation is saved as Euler angles in degrees, in the 0 to 360 range that
                    // eulerAngles returns.
                    rotation.SetAttribute("x", _cur.transform.localRotation.eulerAngles.x.ToString(CultureInfo.InvariantCulture));
                    rotation.SetAttribute("y", _cur.transform.localRotation.eulerAngles.y.ToString(CultureInfo.InvariantCulture));
                    rotation.SetAttribute("z", _cur.transform.localRotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture));

                    XmlElement scale = doc.CreateElement("scale");
                    scale.SetAttribute("x", _cur.transform.localScale.x.ToString(CultureInfo.InvariantCulture));
                    scale.SetAttribute("y", _cur.transform.localScale.y.ToString(CultureInfo.InvariantCulture));
                    scale.SetAttribute("z", _cur.transform.localScale.z.ToString(CultureInfo.InvariantCulture));

                    tranforms.AppendChild(position);
                    tranforms.AppendChild(rotation);
                    tranforms.AppendChild(scale);
                    gameObject.AppendChild(tranforms);
                    scene.AppendChild(gameObject);
                }

            }
        }

        // Only one scene element is written, and doc.Save replaces any existing file, so a save
        // from one level overwrites entries saved from another.
        root.AppendChild(scene);
        doc.AppendChild(root);
        doc.Save(getPath_file(name));

    }

    /// <summary>
    /// Downloads the document into xmlD and empties its root element of children and attributes;
    /// nothing is written back, and a download error leaves xmlD untouched.
    /// </summary>
    IEnumerator ClearXmlFile(string name, XmlDocument xmlD)
    {
        using (WWW w = new WWW(name))
        {
            yield return w;

            if (!string.IsNullOrEmpty(w.error))
            {
            }

            else
            {
                while (!w.isDone)
                {
                    yield return null;
                }

                xmlD.LoadXml(w.text);
                xmlD.DocumentElement.RemoveAll();
            }
        }
    }


    /// <summary>
    /// Public entry point, since LoadXml is a coroutine and has to run through StartCoroutine on
    /// this component.
    /// </summary>
    public void _LoadXml(string name)
    {
        StartCoroutine(LoadXml(name));

    }

    IEnumerator LoadXml(string name)
    {

        // Captured before the download, so entries are matched against the level that was loaded
        // when loading began.
        string sceneName = Application.loadedLevelName;

        using (WWW w = new WWW(getPath_www(name)))
        {
            yield return w;

            // On a download error the coroutine ends without adding anything.
            if (!string.IsNullOrEmpty(w.error))
            {
            }

            else
            {

                while (!w.isDone)
                {
                    yield return null;
                }
                XmlDocument xmlDoc = new XmlDocument();
                // Turns off resolution of external resources, such as DTDs, that the file
                // references.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(w.text);

                // Every scene element in the document is checked; one without a sceneName
                // attribute throws at the comparison below.
                XmlNodeList s_xmlNodeList = xmlDoc.SelectNodes("//scene");
                foreach (XmlNode sceneNode in s_xmlNodeList)
                {
                    if (sceneNode.Attributes["sceneName"].Value == sceneName)
                    {
                        XmlNodeList gameObjectList = sceneNode.SelectNodes("descendant::gameObject");
                        foreach (XmlNode objectNode in gameObjectList)
                        {
                            string objectName = objectNode.Attributes["objectName"].Value;

                            XmlNode positionNode = objectNode.SelectSingleNode("descendant::position");
                            XmlNode rotationNode = objectNode.SelectSingleNode("descendant::rotation");
                            XmlNode scaleNode = objectNode.SelectSingleNode("descendant::scale");

                            // Entries missing any of the three transform nodes are skipped
                            // silently, but a node that lacks an x, y or z attribute throws
                            // instead.
                            if (positionNode != null && rotationNode != null && scaleNode != null)
                            {
                                myGameObject mygame = new myGameObject();
                                mygame.name = objectName;
                                mygame.pos.x = float.Parse(positionNode.Attributes["x"].Value, CultureInfo.InvariantCulture);
                                mygame.pos.y = float.Parse(positionNode.Attributes["y"].Value, CultureInfo.InvariantCulture);
                                mygame.pos.z = float.Parse(positionNode.Attributes["z"].Value, CultureInfo.InvariantCulture);

                                mygame.qua.x = float.Parse(rotationNode.Attributes["x"].Value, CultureInfo.InvariantCulture);
                                mygame.qua.y = float.Parse(rotationNode.Attributes["y"].Value, CultureInfo.InvariantCulture);
                                mygame.qua.z = float.Parse(rotationNode.Attributes["z"].Value, CultureInfo.InvariantCulture);

                                mygame.scale.x = float.Parse(scaleNode.Attributes["x"].Value, CultureInfo.InvariantCulture);
                                mygame.scale.y = float.Parse(scaleNode.Attributes["y"].Value, CultureInfo.InvariantCulture);
                                mygame.scale.z = float.Parse(scaleNode.Attributes["z"].Value, CultureInfo.InvariantCulture);
                                // Appends without clearing the list, so loading twice yields
                                // duplicate entries.
                                StaticData._gameObjiectList.Add(mygame);

                            }
                        }


                    }
                }

                xmlDoc = null;

            }
        }
    }
}
