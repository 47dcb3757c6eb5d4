/*
 * Abstract FloatAction that adds a localisation key and a description template whose "{0}" is
 * replaced with the routine's parameter value.
 */
using DataUtils;
using System;
using UnityAtoms.BaseAtoms;
using UnityEngine;
using UnityEngine.Serialization;

namespace NORDEVEX
{
    public abstract class NodeRoutine : FloatAction
    {
        public string i2Key;
        public string description;
        /// <summary>
        /// F0 rounds to a whole number, so 2.6 is shown as "3"; override this for other formats.
        /// </summary>
        public virtual string FormatDescriptionValue(float val) { return val.ToString("F0"); }

        public virtual string Description(ParameterizedRoutine param)
        {
            return this.description.Replace("{0}", FormatDescriptionValue(param.value));
        }

        public virtual string Description (ParameterizedRoutine param, string text, string textPlural=null)
        {
            // The plural text is used only when it is given and the value is above 1, so a value
            // of exactly 1 uses the singular text.
            if (textPlural != null && param.value > 1)
            {
                return textPlural.Replace("{0}", FormatDescriptionValue(param.value));
            }
            else
            {
                return text.Replace("{0}", FormatDescriptionValue(param.value));
            }
        }
    }
}
