/*
 * When a CharacterBehaviour marked IsBoss enters this trigger, sets its child Animator's State to
 * FEMALEAIM. Any other collider is ignored.
 */
using UnityEngine;

public class TriggerBehavior : MonoBehaviour {

    public enum BehaviorType
    {
        Aim
    }

    /// <summary>
    /// This is never assigned, so it keeps its default, Aim, the enum's only member.
    /// </summary>
    BehaviorType _BehaviorType;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnTriggerEnter(Collider other)
    {
        if (!other.GetComponent<CharacterBehaviour>()) return;

        if (other.GetComponent<CharacterBehaviour>().IsBoss)
        {
            if (_BehaviorType == BehaviorType.Aim)
                other.GetComponentInChildren<Animator>().SetInteger("State", (int)ANIMATIONSTATES.Infantry.FEMALEAIM);
        }
    }
}
