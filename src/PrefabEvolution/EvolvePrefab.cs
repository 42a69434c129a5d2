/*
 * Prefab component whose link and modification data are cleared when it wakes in a built player
 * but kept in the editor; two context menu entries hide or show its internal objects.
 */
using UnityEngine;
namespace PrefabEvolution
{
    [AddComponentMenu("")]
    public class EvolvePrefab : PEPrefabScript
    {
        void Awake()
        {
            if (Application.isEditor)
                return;
            Links = null;
            Modifications = null;
        }

        #region ContextMenu

        [ContextMenu("HideInternals")]
        void HideInternals()
        {
            SetHideInternalObjects(true);
        }

        [ContextMenu("ShowInternals")]
        void ShowInternals()
        {
            SetHideInternalObjects(false);
        }

        #endregion ContextMenu

    }
}
