/*
 * Keeps item tags and meta tags in one asset and finds a tag in tags by its numeric value.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NORDEVEX {
    [CreateAssetMenu(menuName = "Database/TagManifest")]
    public class TagManifest : ScriptableObject {

        public List<ItemTag> tags;
        public List<ItemTag> metaTags;

        /// <summary>
        /// Renumbers each tag to its 1-based position, so the third tag gets value 3.
        /// </summary>
        private void UpdateTagID() {
            for (int i = 0; i < tags.Count; i++) {
                var current = i + 1;
                if (tags[i].value != current) {
                    tags[i].value = current;
                }
            }
        }

        /// <summary>
        /// Searches only tags, not metaTags, and returns the first match or null.
        /// </summary>
        public ItemTag GetTagByID(int tagID) {
            return this.tags.Find(x => x.value == tagID);
        }
    }
}
