/*
 * Applies named appearance changes to a character hierarchy. For each entry it finds a child by
 * name, optionally sets one shared material on all its mesh and skinned mesh renderers, including
 * inactive ones, and then sets that part active or inactive.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX
{
    [CreateAssetMenu(menuName = "Database/CharacterModificationData")]
    public class CharacterModificationData : ScriptableObject
    {
        public List<ModificationEntry> entries;

        public void ApplyModification(Transform characterTransform)
        {
            foreach (var entry in entries)
            {
                // Transform.Find takes a name or slash path relative to characterTransform;
                // entries with no match are skipped without a log.
                var partTransform = characterTransform.Find(entry.name);
                if(partTransform != null)
                {
                    if(entry.material != null)
                    {
                        var mrs = partTransform.GetComponentsInChildren<MeshRenderer>(true);
                        var smrs = partTransform.GetComponentsInChildren<SkinnedMeshRenderer>(true);

                        foreach (var mr in mrs)
                            mr.sharedMaterial = entry.material;
                        foreach (var smr in smrs)
                            smr.sharedMaterial = entry.material;
                    }

                    partTransform.gameObject.SetActive(entry.visibility);
                }
            }
        }
    }
}
