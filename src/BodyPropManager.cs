/*
 * Turns on an enemy's helmet and armour objects: Start activates each one whose flag is set in the
 * inspector, and enableHelmet or enableArmor activate them later regardless of the flags.
 */
using UnityEngine;

public class BodyPropManager : MonoBehaviour {

    public bool isHelemtedEnemy = false;
    public GameObject Helmet;

    public bool isArmoredEnemy = false;
    public GameObject Armor; 

	// Use this for initialization
	void Start () {
		if(isHelemtedEnemy)
            Helmet.SetActive(true);
        if(isArmoredEnemy)
            Armor.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void enableHelmet()
    {
        Helmet.SetActive(true);
    }

    public void enableArmor()
    {
        Armor.SetActive(true);
    }
}
