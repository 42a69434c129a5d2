// Stand-in for Prefab Evolution's PEPrefabScript: holds the editor-only links and modifications.
using System.Collections.Generic;
using UnityEngine;

namespace PrefabEvolution
{
	public class PELinks
	{
		public List<Object> Links = new List<Object>();
	}

	public class PEModifications
	{
		public List<string> Properties = new List<string>();
	}

	public class PEPrefabScript : MonoBehaviour
	{
		public PELinks Links = new PELinks();
		public PEModifications Modifications = new PEModifications();
		public bool InternalObjectsHidden;

		public void SetHideInternalObjects(bool hide)
		{
			InternalObjectsHidden = hide;
		}
	}
}
