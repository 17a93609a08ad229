using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EmptyScript : MonoBehaviour {

    public GameObject objectToEnable;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    IEnumerator OnTriggerEnter()
    {
        yield return new WaitForSeconds(1);
        if(objectToEnable)
        {
            objectToEnable.SetActive(true);
        }
    }
}
