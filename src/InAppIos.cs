/*
 * Declares the InAppIOS class, which has no members or behavior.
 */
using UnityEngine;

public class InAppIOS
{
}
