/*
 * Declares an empty class that has no members and no behavior.
 */
using UnityEngine;
using System.Xml.Serialization;

public class XMLVariableConverter
{
	
}
