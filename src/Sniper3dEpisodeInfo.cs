/*
 * Holds one episode's level data as an inspector-filled array; it has no logic.
 */
using UnityEngine;

public class Sniper3dEpisodeInfo : MonoBehaviour
{
    public Sniper3DLevelInfo[] _EpisodeData;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
