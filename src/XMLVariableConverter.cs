/*
 * An empty class that declares no members, state or behaviour.
 */
using UnityEngine;
using System.Xml.Serialization;

public class XMLVariableConverter {
}
