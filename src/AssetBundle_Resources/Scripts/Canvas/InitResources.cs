/*
 * Keeps inspector-assigned sprite, audio clip and physic material arrays on one scene component
 * and exposes the most recently awakened instance through a static property.
 */
using UnityEngine;

public class InitResources : MonoBehaviour
{
    private static InitResources mInstance;
    /// <summary>
    /// Returns null until an InitResources has run Awake; with several instances, the last one to
    /// awake replaces the earlier ones.
    /// </summary>
    public static InitResources Instance
    {
        get
        {
            return mInstance;
        }
    }


    public Sprite[] soundSprites;
    public Sprite[] daojuSprites;
    public Sprite[] tooltipMsgs;

    public Sprite[] AnimSprites;

    public Sprite[] numberSprites1;
    public Sprite[] numberSprites2;
    public Sprite[] numberSprites3;
    public Sprite[] numberSprites4;
    public Sprite[] numberSprites5;
    public Sprite[] numberSprites6;

    public PhysicMaterial[] GoldPhysicMats;

    public Sprite[] panSprites;

    public AudioClip[] audioClips;

    public Sprite[] guideSprites;

    public Sprite[] maozhis;
    public Sprite[] chibangs;
    public Sprite[] bgs;
    public Sprite[] zhuzhis;

    public Sprite[] xiushis_1;
    public Sprite[] xiushis_2;
    void Awake()
    {
        // Set in Awake so the reference exists before Start runs on objects loaded with the scene.
        mInstance = this;
    }
}
