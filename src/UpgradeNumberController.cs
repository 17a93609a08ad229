/*
 * Holds an inspector-filled set of upgrade number objects; it has no logic.
 */
using UnityEngine;

public class UpgradeNumberController : MonoBehaviour
{
    public GameObject[] upgradeNo;
    
    void Start()
    {

    }

    void Update()
    {

    }

    
}
