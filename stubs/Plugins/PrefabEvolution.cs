// Stand-in for Prefab Evolution's PEPrefabScript: holds the editor-only links and modifications.
using UnityEngine;

namespace PrefabEvolution
{
	public class PELinks
	{
	}

	public class PEModifications
	{
	}

	public class PEPrefabScript : MonoBehaviour
	{
		public PELinks Links = new PELinks();
		public PEModifications Modifications = new PEModifications();

		public void SetHideInternalObjects(bool hide)
		{
		}
	}
}
