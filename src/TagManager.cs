/*
 * Holds the dummy target's head and base tag strings as compile-time constants.
 */
using UnityEngine;

public class TagManager {

	public const string DUMMY_TARGET_HEAD = "DummyHead";
	public const string DUMMY_TARGET_BASE = "DummyBase";

}
