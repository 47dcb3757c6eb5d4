/*
 * Base for characters that gives them die and revive sequences and lets code change the materials
 * of all their renderers. Die and StartRevive are coroutines that set state flags, call a subclass
 * hook and then wait until the subclass sets its completion flag before calling the final hook.
 * The renderers are gathered once in Awake, and every material call works on that cached list.
 * SetMaterialSurfaceType swaps the materials for transparent copies and back, using a dictionary
 * of the originals as the record of which mode is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.Events;

namespace NORDEVEX
{
    public abstract class Character : MonoBehaviour
    {
        /// <summary>
        /// Awake subscribes a handler that ignores the damage amount and calls OnTakeDamageHandler.
        /// </summary>
        [System.NonSerialized]
        public UnityAction<float> OnTakeDamage;

        protected bool isWillDie;
        /// <summary>
        /// Subclasses must set this to true to let Die resume and call OnDidDie.
        /// </summary>
        protected bool willDieCompleted;
        protected bool isWillRevive;
        /// <summary>
        /// Subclasses must set this to true to let StartRevive resume and call OnRevived.
        /// </summary>
        protected bool willReviveCompleted;
        /// <summary>
        /// Guards StartRevive against a second run while one is waiting.
        /// </summary>
        protected bool setRevive;

        Material _transparentMaterial;

        public bool IsDie => isWillDie;

        public bool IsRevive => isWillRevive;

        protected virtual void Awake()
        {
            isWillDie = false;
            isWillRevive = false;
            _transparentMaterial = Resources.Load<Material>("Materials/Mat_UberCharacterTransparent");

            BuildRendererCache();
            OnTakeDamage += _ => OnTakeDamageHandler();
        }

        /// <summary>
        /// Renderers added to the hierarchy later are not affected by the material calls until this
        /// is called again.
        /// </summary>
        protected void BuildRendererCache()
        {
            renderers.Clear();
            renderers.AddRange(GetComponentsInChildren<SkinnedMeshRenderer>());
            renderers.AddRange(GetComponentsInChildren<MeshRenderer>());
        }

        /// <summary>
        /// Until the subclass sets willDieCompleted, the coroutine waits and OnDidDie is not
        /// called; IsDie stays true until a revive finishes.
        /// </summary>
        public IEnumerator Die()
        {
            willDieCompleted = false;
            isWillDie = true;

            OnWillDie();

            yield return new WaitUntil(() => { return willDieCompleted; });

            OnDidDie();
        }

        public abstract IEnumerator Revive();

        /// <summary>
        /// A call made while a revive is already waiting returns at once. When it finishes, both
        /// IsDie and IsRevive are cleared.
        /// </summary>
        public IEnumerator StartRevive()
        {
            if (setRevive)
                yield break;

            willReviveCompleted = false;
            setRevive = true;
            isWillRevive = true;

            OnWillRevive();

            yield return new WaitUntil(() => { return willReviveCompleted; });

            OnRevived();
            setRevive = false;
            isWillDie = isWillRevive = false;
        }

        protected abstract void OnDidDie();
        protected abstract void OnWillDie();
        protected abstract void OnRevived();
        protected abstract void OnWillRevive();

        protected List<Renderer> renderers = new List<Renderer>();

        Dictionary<Renderer, Material[]> _originalOpaqueMaterials = new Dictionary<Renderer, Material[]>();

        /// <summary>
        /// A non-empty dictionary means the transparent materials are active, so asking for the
        /// mode already in place returns at once.
        /// </summary>
        public void SetMaterialSurfaceType(bool isOpaque = true)
        {
            if (_originalOpaqueMaterials.Count == 0 & isOpaque)
                return;
            if (_originalOpaqueMaterials.Count != 0 && !isOpaque)
                return;
            if (!isOpaque)
            {
                _originalOpaqueMaterials.Clear();
            }

            for (int i = renderers.Count - 1; i >= 0; i--)
            {
                if (!isOpaque)
                {
                    // Reading materials gives this renderer its own instances, which are kept to
                    // restore later.
                    _originalOpaqueMaterials.Add(renderers[i], renderers[i].materials);
                    var transparentMats = new Material[renderers[i].sharedMaterials.Length];
                    for (int j = 0; j < renderers[i].sharedMaterials.Length; j++)
                    {
                        var originalMaterial = renderers[i].materials[j];
                        // Each copy gets the transparent material's properties, then its main,
                        // normal and metallic textures are taken back from the original so the
                        // surface keeps its look.
                        transparentMats[j] = new Material(originalMaterial);
                        transparentMats[j].CopyPropertiesFromMaterial(_transparentMaterial);
                        transparentMats[j].SetTexture("_MainTex", originalMaterial.GetTexture("_MainTex"));
                        transparentMats[j].SetTexture("_NormalMap", originalMaterial.GetTexture("_NormalMap"));
                        transparentMats[j].SetTexture("_MetallicTex", originalMaterial.GetTexture("_MetallicTex"));
                    }

                    renderers[i].sharedMaterials = transparentMats;
                }
                else
                {
                    // The transparent copies were made here, so they are destroyed before the
                    // originals go back.
                    foreach (var mat in renderers[i].sharedMaterials)
                        Destroy(mat);
                    renderers[i].sharedMaterials = _originalOpaqueMaterials[renderers[i]];
                }
            }
            if (isOpaque)
                _originalOpaqueMaterials.Clear();
        }

        public void SetMaterialProperty(string propertyName, float value)
        {
            SetMaterials((material) =>
            {
                material.SetFloat(propertyName, value);
            });
        }

        public void SetMaterialProperty(string propertyName, Texture texture)
        {
            SetMaterials((material) =>
            {
                material.SetTexture(propertyName, texture);
            });
        }

        public void SetMaterialProperty(string propertyName, Color value)
        {
            SetMaterials((material) =>
            {
                material.SetColor(propertyName, value);
            });
        }

        /// <summary>
        /// This overload toggles a shader keyword named propertyName instead of setting a value.
        /// </summary>
        public void SetMaterialProperty(string propertyName, bool value)
        {
            SetMaterials((material) =>
            {
                if (value)
                    material.EnableKeyword(propertyName);
                else
                    material.DisableKeyword(propertyName);
            });
        }

        public void SetMaterialKeyword(UnityEngine.Rendering.LocalKeyword keyword, bool value)
        {
            SetMaterials((material) =>
            {
                material.SetKeyword(ref keyword, value);
                Debug.Log($"SetKeyword {material}");
            });
        }

        /// <summary>
        /// Goes through materials rather than sharedMaterials, so each renderer gets its own
        /// instances and shared assets stay unchanged.
        /// </summary>
        public void SetMaterials(UnityAction<Material> setter)
        {
            for (int i = renderers.Count - 1; i >= 0; i--)
            {
                for (int j = 0; j < renderers[i].materials.Length; j++)
                {
                    setter.Invoke(renderers[i].materials[j]);
                }
            }
        }

        public void SetShaderMaterial(Shader shader)
        {
            SetMaterials((material) =>
            {
                material.shader = shader;
            });
        }


        protected virtual void OnTakeDamageHandler()
        {
        }
    }
}
