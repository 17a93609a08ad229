/*
 * The Upsight ad component that AdManager.upSightAdmanager finds on the object tagged
 * "UpsightManager". Nothing calls into it, so it holds nothing.
 */
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour
{
}
